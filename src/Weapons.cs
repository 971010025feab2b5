/*
 * Holds the selected weapon as a static enum value shared across scripts; Awake resets it to
 * Pistol.
 */
using UnityEngine;

public class Weapons : MonoBehaviour
{
	public enum Weapon
	{
		Pistol,
		MachineGun,
		RocketLauncher,
		Bomb,
		Molotov
	};

	public static Weapon weapon;

	// Use this for initialization
	void Awake ()
	{
		weapon = Weapon.Pistol;
	}

	void TEST()
	{
		switch (weapon)
		{
			case Weapon.Pistol:
				break;
			case Weapon.MachineGun:
				break;
			case Weapon.RocketLauncher:
				break;
			case Weapon.Bomb:
				break;
			case Weapon.Molotov:
				break;
		}
	}
}
