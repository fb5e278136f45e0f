/*
 * Keeps one lazily made object that stores the current GameState. Every SetGameState call tells
 * the OnStateChange listeners, even when the state is unchanged. The constructor is protected, so
 * code outside the class and its subclasses reaches the object only through Instance.
 */
using System;

public enum GameState { NullState, Tutorial, GamePlay, GameOver }

public class GameManager
{
    protected GameManager() { }
    private static GameManager _instance = null;

    public static GameManager Instance
    {
        get
        {
            if (_instance == null)
            {
                    _instance = new GameManager();
            }
            return _instance;
        }
    }

    public event Action OnStateChange;
    public GameState gameState { get; private set; }

    public void SetGameState(GameState state)
    {
        gameState = state;
        if (OnStateChange != null)
        {
            OnStateChange();
        }
    }
}
