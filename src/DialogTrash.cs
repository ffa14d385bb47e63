using UnityEngine;

/// <summary>
/// The trash booster's help dialog, whose animations PlayGUI starts once it has opened.
/// </summary>
public class DialogTrash : Singleton<DialogTrash>
{
    public Animator[] animators;

    public void EnableAnimations(bool enable)
    {
        foreach (Animator animator in animators)
            animator.enabled = enable;
    }
}
