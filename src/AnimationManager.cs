using UnityEngine;

/// <summary>
/// Plays the main menu's animations on its Animator.
/// </summary>
public class AnimationManager : MonoBehaviour
{
    public Animator animator;

    public void playLevelSelectAnim()
    {
        animator.Play("LevelSelect");
    }
}
