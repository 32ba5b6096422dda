using UnityEngine;

public class GameStateManager : MonoBehaviour
{

    // Enums are just a set of named constants (so you can do the States.PREGAME thing)
    public enum GameStates {
        PREGAME,
        GAME,
        GAMEOVER
    }

    /// <summary>
    /// Public so the Inspector sets the starting state; setting it directly skips UpdateState.
    /// </summary>
    public GameStates currentGameState;

    // This is a public method that takes the parameter new state and updates currentstate to that
    // value, then switches on the new state so each state can be handled separately.
    public void UpdateState(GameStates newGameState) {
        // Update the current state
        currentGameState = newGameState;
        // Every case is empty, so for now this only records the new state.
        switch(currentGameState) {
            case GameStates.PREGAME:
                break;
            case GameStates.GAME:
                break;
            case GameStates.GAMEOVER:
                break;
        }
    }

    // Example hook for pregame logic
    private void Pregame() {
        
    }
}
