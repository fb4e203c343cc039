/*
 * Gives a selection-screen character landing feedback. Each physics step it runs a capsule ground
 * check. On the first grounded step while the animator's "land" flag is false, it sets the flag,
 * spawns dust 0.13 above the feet and plays the landing clip. run_away_previous maps 0 and 1 to
 * the weapon selection's previous and next handlers.
 */
using UnityEngine;

public class character_selection_player_anim : MonoBehaviour {

	public bool isGrounded;
	public GameObject DustEffectLand;
	CapsuleCollider capsule;
	Animator animator;
	public AudioClip land_sound;
	public LayerMask CollisionLayer;

	AudioSource AS;
	public weapon_selection weapon_selection_script;


	void OnEnable () 
	{
		
		if(!capsule)
		{capsule = GetComponent<CapsuleCollider>();}
		if(!animator)
		{animator = GetComponentInChildren<Animator>();}
		AS = GetComponent < AudioSource > ();
	}

	void Awake () 
	{
		
		if(!capsule)
		{capsule = GetComponent<CapsuleCollider>();}
		if(!animator)
		{animator = GetComponentInChildren<Animator>();}
		AS = GetComponent < AudioSource > ();
	}

	void Start () 
	{
		if(!capsule)
		{capsule = GetComponent<CapsuleCollider>();}
		if(!animator)
		{animator = GetComponentInChildren<Animator>();}
		AS = GetComponent < AudioSource > ();
	}

	void FixedUpdate () 
	{
		bool landing = IsGrounded ();
		// Because "land" stays true once set here, the effect and sound play only once.
		if (landing && !animator.GetBool("land"))
		{
			animator.SetBool("land",true);
			Instantiate(DustEffectLand,transform.position + Vector3.up * 0.13f,Quaternion.identity);
			AS.PlayOneShot (land_sound);
		}
	}


	public void run_away_previous(int temp)
	{
		if(temp == 0)
		{
			weapon_selection_script.prev_weapon_btn_click ();
		}
		else if(temp == 1)
		{
			weapon_selection_script.next_weapon_btn_click ();
		}
	}

	public bool IsGrounded()
	{
		// With radius 0.5, point2 is 0.4 above the transform, so a sphere there reaches 0.1 below
		// it.
		Vector3 point2 = transform.position + Vector3.up * (capsule.radius - 0.1f);
		if (Physics.CheckCapsule(transform.position + capsule.center, point2, capsule.radius, CollisionLayer))
		{isGrounded = true;}
		else {isGrounded = false;}
		return isGrounded;
	}



}
