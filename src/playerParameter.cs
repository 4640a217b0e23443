/*
 * Serializable movement settings for the player: force multipliers, jump force, throw wait and
 * speed caps, plus hidden runtime flags that playerScript reads and clears.
 */
using UnityEngine;

[System.Serializable]
public class playerParameter  {

	public float speedMultiPlyer = 3f;
	public float verticalForce = 600f;
	public float waitAfterThrow = 0.5f;

	[HideInInspector]
	public int speedValue = 0;
	[HideInInspector]
	public bool jumpHero = false;
	[HideInInspector]
	public bool throwHero = false;
	[HideInInspector]
	public int throwHeroDir = 0;
	public float maxVel = 7.5f;
    [HideInInspector]
    public float maxSpringVel = 7.5f;
}
