/*
 * Base for equippable weapons: Equip attaches, aligns and activates it and gives the parent's
 * Animator the Muzzle controller, Unequip deactivates it, and the shooting hooks do nothing unless
 * overridden.
 */
using UnityEngine;

public class Weapon : MonoBehaviour {
    public int Damage;
    public float SoundVolume;
    public RuntimeAnimatorController Muzzle;

	public virtual void Equip(GameObject parent) {
		this.transform.parent = parent.transform;	
		this.transform.position = parent.transform.position;
		this.transform.rotation = parent.transform.rotation;
		this.gameObject.SetActive(true);
		
		Animator animator = parent.GetComponent<Animator>();
		if (animator != null) {
			animator.runtimeAnimatorController = this.Muzzle;
		}
	}

	public virtual void Unequip() {
		this.gameObject.SetActive(false);
	}

	public virtual void StartShooting() {
		
	}

	public virtual void StopShooting() {
		
	}
}
