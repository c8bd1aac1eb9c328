/// <summary>
/// Blue is the default weapon's colour.
/// </summary>
public enum WeaponType { Blue, Green, Pink, Red, White }

public class GameEvent
{
}

public class GameStartedEvent : GameEvent
{
	public bool Restarted;

	public GameStartedEvent(bool restarted)
	{
		Restarted = restarted;
	}
}

public class PlayerPickedUpWeaponEvent : GameEvent
{
	public WeaponType Weapon;
	/// <summary>
	/// Seconds the weapon lasts.
	/// </summary>
	public float CooldownTime;

	public PlayerPickedUpWeaponEvent(WeaponType weapon, float cooldownTime)
	{
		Weapon = weapon;
		CooldownTime = cooldownTime;
	}
}

public class PlayerLostLifeEvent : GameEvent
{
}
