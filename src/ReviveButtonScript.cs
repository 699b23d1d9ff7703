/*
 * Pulses the revive button while counting down from 5 each time it is enabled, then shrinks it to
 * zero and deactivates it.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;

public class ReviveButtonScript : MonoBehaviour
{
    public GameObject text;

    void OnEnable()
    {
        int time = 5;
        text.GetComponent<TextMeshProUGUI>().SetText(time.ToString());
        transform.localScale = new Vector3(1.5f,1.5f,1);

        Sequence button = DOTween.Sequence();

        button.Append(transform.DOScale(1.3f, 0.5f).SetEase(Ease.InOutSine));
        button.Append(transform.DOScale(1.5f, 0.5f).SetEase(Ease.InOutSine));
        button.AppendCallback(() => {

            // Six loops run six callbacks: 5 becomes 4, 3, 2, 1, 0, and this guard holds the last
            // at 0.
            if (time > 0)
                time -= 1;

            text.GetComponent<TextMeshProUGUI>().SetText(time.ToString());
        });
        button.SetLoops(6);

        Sequence outButton = DOTween.Sequence();

        outButton.Append(button);
        outButton.Append(transform.DOScale(0f, 0.5f));
        outButton.AppendCallback(() => {

            this.gameObject.SetActive(false);
        });

        outButton.Play();

    }

    private void OnDisable()
    {
        gameObject.SetActive(false);
        // Clears every DOTween tween, not only this button's sequences.
        DOTween.Clear();
    }


}
