using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Drives a role model's Animator: one-frame trigger bools, the flight bool and state queries.
/// The first frame the model is in a death state it plays the death music and opens the death
/// window.
/// </summary>
public class AnimatorScript : MonoBehaviour
{
	private Animator animatorMy;							//角色动画
	private List<string> pulse = new List<string>();		//下一帧设为true的参数
	private List<string> pulsed = new List<string>();		//这一帧为true、下一帧清除的参数
	private bool deathWindow;								//是否已打开死亡窗口

	private void Awake()
	{
		animatorMy = GetComponent<Animator>();
	}

	private void Update()
	{
		// Like Carton: a bool is set on one frame and cleared on the next.
		foreach (string name in pulsed)
			animatorMy.SetBool(name, false);
		pulsed.Clear();
		foreach (string name in pulse)
			animatorMy.SetBool(name, true);
		pulsed.AddRange(pulse);
		pulse.Clear();

		// RoleSports sets "Fly" again while the runner falls after a flight; it ends on landing.
		if (animatorMy.GetBool("Fly") && !GameObject.FindWithTag("protagonist").GetComponent<RoleSports>().IsFly())
			animatorMy.SetBool("Fly", false);

		if (GetDeath())
		{
			if (!deathWindow)
			{
				deathWindow = true;
				GameObject.FindWithTag("protagonist").GetComponent<RoleSports>().DeathMusic();
				Application.LoadLevelAdditive("DeathWindow");
			}
		}
		else
		{
			deathWindow = false;
		}
	}

	private bool IsState(string state)
	{
		return animatorMy.GetCurrentAnimatorStateInfo(0).IsName(state);
	}

	public bool SetisRecreationAnimator
	{
		set
		{
			animatorMy = GetComponent<Animator>();
		}
	}

	public bool SetJumpAnimator { set { pulse.Add("Jump"); } }
	public bool SetWallowAnimator { set { pulse.Add("Wallow"); } }
	public bool SetSwitchRunwayAnimator { set { pulse.Add("SwitchRunway"); } }
	public bool LeftSetSwitchRunwayAnimator { set { pulse.Add("LeftSwitchRunway"); } }
	public bool Setshoushang { set { pulse.Add("shoushang"); } }
	public bool Setdeath1 { set { pulse.Add("death1"); } }
	public bool Setdeath2 { set { pulse.Add("death2"); } }
	public bool Setdeath3 { set { pulse.Add("death3"); } }
	public bool SetLargerBool { set { pulse.Add("Larger"); } }
	public bool SetFuHuo { set { pulse.Add("FuHuo"); } }

	public bool SetFly
	{
		set
		{
			animatorMy.SetBool("Fly", value);
		}
	}

	public void MyDownFly()
	{
		animatorMy.SetBool("Fly", false);
	}

	public bool GetIsFly()
	{
		return animatorMy.GetBool("Fly");
	}

	public bool GetIsRun()
	{
		return IsState("Run");
	}

	public bool GetShoushang()
	{
		return IsState("shoushang");
	}

	public bool GetIsWallow()
	{
		return IsState("Wallow");
	}

	public bool GetIsFlyquan()
	{
		return IsState("Flyquan");
	}

	public bool GetDeath()
	{
		return IsState("death1") || IsState("death2") || IsState("death3");
	}
}
