/*
 * Shows the current power-up on the HUD as an animated icon and a timer image whose fill drains
 * from 1 to 0 over the weapon's cooldown. Listeners registered while the widget is enabled set the
 * colour on pickup, and reset it to the blue default on game start or life loss. Update drains the
 * bar and reverts to blue when the time is up. accTime, weaponActive and weaponCooldownTime are
 * shared between the handlers and Update.
 */
using UnityEngine;
using UnityEngine.UI;

public class PowerUpWidget : BaseBehavior
{
	public Image PowerUpIcon;
	public Image PowerUpTimer;

	public RuntimeAnimatorController blueIcon;
	public RuntimeAnimatorController greenIcon;
	public RuntimeAnimatorController pinkIcon;
	public RuntimeAnimatorController redIcon;
	public RuntimeAnimatorController whiteIcon;

	public Sprite blueTimer;
	public Sprite greenTimer;
	public Sprite pinkTimer;
	public Sprite redTimer;
	public Sprite whiteTimer;

    /// <summary>
    /// Seconds since the last pickup; it only advances while weaponActive is set.
    /// </summary>
    float accTime = 0f;
	bool weaponActive;
	float weaponCooldownTime;

	void Start()
	{
		// Clear timer at start
		PowerUpTimer.fillAmount = 0f;
	}

	void OnEnable()
	{
		EventManager.Instance.AddListener<GameStartedEvent>(OnGameStarted);
		EventManager.Instance.AddListener<PlayerPickedUpWeaponEvent>(OnPlayerPickedUpWeapon);
		EventManager.Instance.AddListener<PlayerLostLifeEvent>(OnPlayerLostLife);
	}

	void OnDisable()
	{
		// Listeners are removed on every disable except during application shutdown, which
		// applicationQuitting flags.
		if (applicationQuitting)
			return;

		EventManager.Instance.RemoveListener<GameStartedEvent>(OnGameStarted);
		EventManager.Instance.RemoveListener<PlayerPickedUpWeaponEvent>(OnPlayerPickedUpWeapon);
		EventManager.Instance.RemoveListener<PlayerLostLifeEvent>(OnPlayerLostLife);
	}

	void Update()
	{
		if (weaponActive) {
			accTime += Time.deltaTime;

			// Drains at a rate that empties the bar in weaponCooldownTime seconds. With a 5 s
			// cooldown at 60 fps, each frame removes 0.2 × 1/60 ≈ 0.0033. The reset below is
			// driven by accTime, not by the fill reaching zero.
			PowerUpTimer.fillAmount -= (1f / weaponCooldownTime) * Time.deltaTime;
			if (accTime >= weaponCooldownTime) {
				PowerUpIcon.GetComponent<Animator>().runtimeAnimatorController = blueIcon;
				PowerUpTimer.sprite = blueTimer;

				accTime = 0f;
				
				weaponActive = false;
			}
		}
	}

	void OnGameStarted(GameStartedEvent evt)
	{
		weaponActive = false;
		accTime = 0f;
		PowerUpTimer.fillAmount = 0f;

		PowerUpIcon.GetComponent<Animator>().runtimeAnimatorController = blueIcon;
		PowerUpTimer.sprite = blueTimer;
	}

	void OnPlayerPickedUpWeapon(PlayerPickedUpWeaponEvent evt)
	{
		// A weapon type not listed here keeps the current icon and sprite but still restarts the
		// timer below.
		switch (evt.Weapon) {
			case WeaponType.Green:
				PowerUpIcon.GetComponent<Animator>().runtimeAnimatorController = greenIcon;
				PowerUpTimer.sprite = greenTimer;
				break;
			case WeaponType.Pink:
				PowerUpIcon.GetComponent<Animator>().runtimeAnimatorController = pinkIcon;
				PowerUpTimer.sprite = pinkTimer;
				break;
			case WeaponType.Red:
				PowerUpIcon.GetComponent<Animator>().runtimeAnimatorController = redIcon;
				PowerUpTimer.sprite = redTimer;
				break;
			case WeaponType.White:
				PowerUpIcon.GetComponent<Animator>().runtimeAnimatorController = whiteIcon;
				PowerUpTimer.sprite = whiteTimer;
				break;
		}


		// Init Progress Bar
		PowerUpTimer.fillAmount = 1f;
		accTime = 0f;
		weaponActive = true;
		weaponCooldownTime = evt.CooldownTime;
	}

	void OnPlayerLostLife(PlayerLostLifeEvent evt)
	{
		weaponActive = false;
		accTime = 0f;
		PowerUpTimer.fillAmount = 0f;

		PowerUpIcon.GetComponent<Animator>().runtimeAnimatorController = blueIcon;
		PowerUpTimer.sprite = blueTimer;
	}
}
