/*
 * Keeps the game state and bonus count, and Awake stores the newest instance in the static field
 * that callers use.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager instance;
    public GameState state;
    public int bonus;

    private void Awake()
    {
        instance = this;
    }

    public void giveBonus()
    {
        bonus++;
    }

    public void revive()
    {
        state = GameState.ingame;
    }
}
