/*
 * Lists the three game phases; lobby is zero, the default value.
 */
using UnityEngine;

public enum GameState
{
    lobby,
    ingame,
    end
}
