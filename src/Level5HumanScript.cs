using UnityEngine;

/// <summary>
/// The level 5 hostage; once isDie is set its Animator plays the death state.
/// </summary>
public class Level5HumanScript : MonoBehaviour {

	public bool isDie;
	private Animator anim;

	void Start () {
		anim = GetComponent<Animator>();
	}

	void Update () {
		if (isDie)
		{
			anim.Play("Die");
		}
	}
}
