using UnityEngine;

/// <summary>
/// Spawn marker for the snake.
/// </summary>
public class SnakeInsControl : EnemyCharaInsControl {

    private void Awake() {
        enemyCharaName = Name.SNAKE;
    }

}
