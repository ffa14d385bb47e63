/*
 * Drives the attached Animator by writing each requested step into its integer "state" parameter.
 */
using UnityEngine;
using DG.Tweening;

public class HelpFinger : Singleton<HelpFinger>
{
	private Animator anim;
    // Use this for initialization
    void Start()
    {
        // Cached in Start, so PlayStep needs Start to have run first.
        anim = GetComponent<Animator>();
    }

    public void PlayStep(int step)
    {
        anim.SetInteger("state", step);
    }

}
