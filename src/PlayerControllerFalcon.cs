/*
 * Drives the player's aircraft: it waits for PlayerInit to finish, flies the aircraft in from
 * below the screen, then each frame moves it by the change in pointer position, clamped to the
 * screen anchors. Touch input follows one finger at a time, and mouse input is used when there are
 * no touches. PlayerStart, PlayerWin and PlayerDie run timed sequences that toggle the aircraft's
 * stop-move and reloading flags, start or stop all guns including wingmen, and spawn pooled
 * effects. Sensitivity comes from the cached player speed and is refreshed by the
 * OnChangeSensitivity message.
 */
using System.Collections;
using com.ootii.Messages;
using DG.Tweening;
using DigitalRuby.ThunderAndLightning;
using Mp.Pvp;
using PathologicalGames;
using SkyGameKit;
using TCore;
using UnityEngine;

public class PlayerControllerFalcon : MonoBehaviour
{
	private void Start()
	{
		// Movement bounds are the screen anchors pulled inward: 0.21 from each side, 1 below the
		// top and 0.5 above the bottom.
		cmr = MainScene.Instance.cameraTk2d;
		posMaxMoveLeft = MainScene.Instance.posAnchorLeft.localPosition.x + 0.21f;
		posMaxMoveRight = MainScene.Instance.posAnchorRight.localPosition.x - 0.21f;
		posMaxMoveTop = MainScene.Instance.posAnchorTop.localPosition.y - 1f;
		posMaxMoveBottom = MainScene.Instance.posAnchorBottom.localPosition.y + 0.5f;
		// A linear map of the saved speed setting: a setting of 1 gives 1 * 1.38 + 1 = 2.38, and a
		// setting of 0 gives exactly 1, which selects the slower reference-tracking branch in
		// RelativeMove.
		this.speedSensitivity = CacheGame.GetSpeedPlayer() * 1.38f + 1f;
		this.playerInitIns = base.GetComponent<PlayerInit>();
		base.StartCoroutine(this.SetAircraftTrans());
	}

	private IEnumerator SetAircraftTrans()
	{
		// Waits so that Aircraft can be read from PlayerInit; until aircraftTrans is assigned,
		// Update takes its early-return branch.
		yield return new WaitUntil(() => this.playerInitIns.initPlayerCompleted == true);
		this.aircraftTrans = this.playerInitIns.Aircraft.transform;
		this.collider2DIns = this.playerInitIns.Aircraft.GetComponent<CircleCollider2D>();
		this.sAircraft = this.playerInitIns.Aircraft.GetComponent<SpriteRenderer>();
		this.tweenAlphaDie = this.playerInitIns.Aircraft.GetComponent<TweenAlpha>();
		this.PlayerStart();
		yield break;
	}

	private void OnEnable()
	{
		// Added on enable and removed on disable with the same handler, so sensitivity changes are
		// picked up only while this component is active.
		MessageDispatcher.AddListener("OnChangeSensitivity", new MessageHandler(this.OnChangeSpeedSensitivity), true);
	}

	private void OnDisable()
	{
		MessageDispatcher.RemoveListener("OnChangeSensitivity", new MessageHandler(this.OnChangeSpeedSensitivity), true);
	}

	private void OnChangeSpeedSensitivity(IMessage msg)
	{
		this.speedSensitivity = CacheGame.GetSpeedPlayer() * 1.38f + 1f;
	}

	protected virtual void Update()
	{
		// While movement is blocked, the latched finger is dropped and lastMousePos follows the
		// mouse, so when control returns the first delta does not include motion made during the
		// block.
		if (MainScene.Instance.gameStopping || this.aircraftTrans == null || this.playerInitIns.Aircraft.aircraftIsStopMove || !this.playerInitIns.initPlayerCompleted)
		{
			this.currentTouchId = -1;
			if (Input.GetMouseButton(0))
			{
				this.mousePos = this.cmr.ScreenToWorldPoint(Input.mousePosition);
				this.mousePos.z = 0f;
				this.lastMousePos = this.mousePos;
			}
			return;
		}
		if (Input.GetMouseButton(0) || Input.GetMouseButtonDown(0) || Input.GetMouseButtonUp(0))
		{
			// The first finger seen is latched and followed until it ends or is cancelled;
			// resetting the id lets a later frame latch a new finger, and currentTouchChanged
			// makes RelativeMove skip one frame of movement.
			if (Input.touchCount > 0)
			{
				if (this.currentTouchId < 0)
				{
					this.currentTouchId = Input.touches[0].fingerId;
					this.currentTouchChanged = true;
				}
				this.currentTouch = PlayerControllerFalcon.GetTouch(this.currentTouchId);
				if (this.currentTouch.phase == TouchPhase.Ended || this.currentTouch.phase == TouchPhase.Canceled)
				{
					this.currentTouchId = -1;
				}
				this.mousePos = this.cmr.ScreenToWorldPoint(this.currentTouch.position);
			}
			else
			{
				this.mousePos = this.cmr.ScreenToWorldPoint(Input.mousePosition);
			}
			this.mousePos.z = 0f;
			// Unscaled time keeps movement speed the same during the halved time scale set in
			// PlayerDie.
			this.step = this.playerSpeed * Time.unscaledDeltaTime;
			this.RelativeMove();
		}
	}

	/// <summary>
	/// Returns the touch with the given finger id, or a default Touch with fingerId -1 when no such
	/// finger is down.
	/// </summary>
	public static Touch GetTouch(int fingerId)
	{
		foreach (Touch result in Input.touches)
		{
			if (result.fingerId == fingerId)
			{
				return result;
			}
		}
		return new Touch
		{
			fingerId = -1
		};
	}

	protected virtual void RelativeMove()
	{
		// On a fresh mouse press or a newly latched finger only the reference point is set and the
		// aircraft stays put, so it does not jump toward the pointer.
		if (Input.touchCount == 0)
		{
			if (Input.GetMouseButtonDown(0))
			{
				this.lastMousePos = this.mousePos;
				return;
			}
		}
		else if (this.currentTouchChanged)
		{
			this.lastMousePos = this.mousePos;
			this.currentTouchChanged = false;
			return;
		}
		Vector3 delta = this.mousePos - this.lastMousePos;
		Vector3 newPosition;
		// Lerp mode moves by a fraction of the pointer delta: with playerSpeed 8 and a 0.016 s
		// frame, step is 0.128 and the factor is 0.5 * 0.128 = 0.064, then scaled by
		// speedSensitivity; the factor becomes 1 once 0.4 * step reaches 1. The other mode uses
		// MoveTowards to advance at most step units toward the scaled target.
		if (this.lerpMove)
		{
			newPosition = this.aircraftTrans.position + delta * ((0.4f * this.step >= 1f) ? 1f : (0.5f * this.step)) * this.speedSensitivity;
		}
		else
		{
			newPosition = Vector3.MoveTowards(this.aircraftTrans.position, this.aircraftTrans.position + delta * this.speedSensitivity, this.step);
		}
		// Above 1.001 the reference resyncs to the pointer, dropping any delta not yet applied; at
		// sensitivity 1 it advances only by the distance actually moved, so leftover pointer
		// motion carries into later frames. This runs before clamping, so the clamp does not shift
		// the reference.
		if (this.speedSensitivity > 1.001f)
		{
			this.lastMousePos = this.mousePos;
		}
		else
		{
			this.lastMousePos += newPosition - this.aircraftTrans.position;
		}
		newPosition.x = Mathf.Clamp(newPosition.x, this.posMaxMoveLeft, this.posMaxMoveRight);
		newPosition.y = Mathf.Clamp(newPosition.y, this.posMaxMoveBottom, this.posMaxMoveTop);
		this.aircraftTrans.position = newPosition;
	}

	/// <summary>
	/// Wingmen are optional and fire only their main weapon, while the aircraft fires both weapons.
	/// </summary>
	private void PlayerStartShoot()
	{
		this.playerInitIns.Aircraft.ShootMainWeapon();
		this.playerInitIns.Aircraft.ShootSecondWeapon();
		if (this.playerInitIns.LeftWingman != null)
		{
			this.playerInitIns.LeftWingman.ShootMainWeapon();
		}
		if (this.playerInitIns.RightWingman != null)
		{
			this.playerInitIns.RightWingman.ShootMainWeapon();
		}
	}

	private void PlayerStopShoot()
	{
		this.playerInitIns.Aircraft.StopShootMainWeapon();
		this.playerInitIns.Aircraft.StopShootSecondWeapon();
		if (this.playerInitIns.LeftWingman != null)
		{
			this.playerInitIns.LeftWingman.StopShootMainWeapon();
		}
		if (this.playerInitIns.RightWingman != null)
		{
			this.playerInitIns.RightWingman.StopShootMainWeapon();
		}
	}

	private void PlayerStart()
	{
		// The aircraft starts 1.8 units below the bottom anchor and tweens to 1.8 above it over
		// 1.38 seconds; the stop-move flag keeps Update from moving it meanwhile.
		this.posInitTarget = new Vector3(MainScene.Instance.posAnchorBottom.localPosition.x, MainScene.Instance.posAnchorBottom.localPosition.y + 1.8f, 0f);
		this.posInitStart = new Vector3(MainScene.Instance.posAnchorBottom.localPosition.x, MainScene.Instance.posAnchorBottom.localPosition.y - 1.8f, 0f);
		this.aircraftTrans.localPosition = this.posInitStart;
		this.playerInitIns.Aircraft.aircraftIsStopMove = true;
		this.playerInitIns.Aircraft.aircraftIsReloading = true;
		this.Delay(0.5f, delegate()
		{
			SoundManager.SoundPlayerShow();
		}, false);
		// After arrival: at 0.5 s the background speed changes, at 1.5 s the guns start and both
		// flags clear, and outside PvP the next wave begins at 3 s. In PvP a ready message is sent
		// instead, and no start effect is spawned. The activeInHierarchy checks skip steps if the
		// object was deactivated while waiting.
		this.aircraftTrans.DOMove(this.posInitTarget, 1.38f, false).OnComplete(delegate()
		{
			this.Delay(0.5f, delegate()
			{
				if (base.gameObject.activeInHierarchy && ChangeBackground.Instance != null)
				{
					ChangeBackground.Instance.SetSpeedMoveBackGround(ChangeBackground.Instance.speedBgReady, ChangeBackground.Instance.speedDecorReady, 3.6f);
				}
			}, false);
			this.Delay(1.5f, delegate()
			{
				if (base.gameObject.activeInHierarchy)
				{
					this.PlayerStartShoot();
					this.playerInitIns.Aircraft.aircraftIsReloading = false;
					this.playerInitIns.Aircraft.aircraftIsStopMove = false;
					if (GameContext.modeGamePlay != GameContext.ModeGamePlay.pvp)
					{
						this.Pool_EffectStartLevel();
					}
				}
			}, false);
			if (GameContext.modeGamePlay != GameContext.ModeGamePlay.pvp)
			{
				this.Delay(3f, delegate()
				{
					if (base.gameObject.activeInHierarchy)
					{
						SgkSingleton<LevelManagerCore>.Instance.NextWave();
					}
				}, false);
				return;
			}
			new CSPlayerReady().Send(false);
		});
	}

	/// <summary>
	/// Firing stops at 1 s, the victory effect and sound play at 1.6 s, then at 3.6 s the aircraft
	/// is locked and this object tweens 16.8 units upward over 1.6 s; SetUpdate(true) makes the
	/// tween ignore time scale.
	/// </summary>
	public void PlayerWin()
	{
		this.Delay(1f, delegate()
		{
			this.PlayerStopShoot();
		}, true);
		this.Delay(1.6f, delegate()
		{
			this.Pool_EffectVictory();
			SoundManager.PlayGameWinText();
		}, true);
		this.Delay(3.6f, delegate()
		{
			this.playerInitIns.Aircraft.aircraftIsStopMove = true;
			this.playerInitIns.Aircraft.aircraftIsReloading = true;
			this.PlayerStopShoot();
			Vector3 targetPos = new Vector3(base.transform.localPosition.x, base.transform.localPosition.y + 16.8f, 0f);
			base.transform.DOMove(targetPos, 1.6f, false).OnComplete(delegate()
			{
			}).SetUpdate(true);
		}, true);
	}

	public void PlayerDie()
	{
		// A pending revival is used up instead of a life: time scale returns to 1, movement is
		// unlocked and the state goes back to Play. Without one, a life is removed and the death
		// is logged with the current wave's name.
		if (MainScene.Instance.useRevival)
		{
			Time.timeScale = 1f;
			SoundManager.SoundPlayerShow();
			MainScene.Instance.useRevival = false;
			this.playerInitIns.Aircraft.aircraftIsStopMove = false;
			if (SgkSingleton<LevelManagerCore>.Instance.GameState != GameStateType.Play)
			{
				SgkSingleton<LevelManagerCore>.Instance.OnGameStateChange.Invoke(GameStateType.Play);
			}
		}
		else
		{
			SoundManager.SoundPlayerDie();
			FirebaseLogSpaceWar.LogUserDead((SgkSingleton<LevelManagerCore>.Instance.GetCurrentWave() as WaveManager).name);
			this.playerInitIns.ChangeNumberLife(-1);
		}
		// While lives remain, the aircraft stays in play: it blinks through the alpha tween, keeps
		// firing, holds the reloading flag and shows the shield from 0.5 s until 2.6 s, after
		// which its colour is reset to white.
		if (this.playerInitIns.Life > 0)
		{
			this.Pool_EffectPlayerDieOneLife();
			this.tweenAlphaDie.enabled = true;
			this.tweenAlphaDie.ResetToBeginning();
			this.collider2DIns.enabled = true;
			this.sAircraft.enabled = true;
			this.PlayerStartShoot();
			this.playerInitIns.Aircraft.aircraftIsReloading = true;
			MainScene.Instance.completeWithoutDying = false;
			ShakeCamera.Instance.DoShake();
			this.Delay(0.5f, delegate()
			{
				this.playerInitIns.Aircraft.shieldReloadObj.SetActive(true);
			}, true);
			this.Delay(2.6f, delegate()
			{
				this.playerInitIns.Aircraft.aircraftIsReloading = false;
				this.tweenAlphaDie.enabled = false;
				this.sAircraft.color = Color.white;
				this.playerInitIns.Aircraft.shieldReloadObj.SetActive(false);
			}, true);
			return;
		}
		// With no lives left, play is paused, the aircraft is hidden with its collider off, and
		// time scale is halved to 0.5 for the final explosion.
		if (SgkSingleton<LevelManagerCore>.Instance.GameState == GameStateType.Play)
		{
			SgkSingleton<LevelManagerCore>.Instance.OnGameStateChange.Invoke(GameStateType.Pause);
		}
		this.PlayerStopShoot();
		this.collider2DIns.enabled = false;
		this.sAircraft.enabled = false;
		this.playerInitIns.Aircraft.aircraftIsReloading = true;
		this.playerInitIns.Aircraft.aircraftIsStopMove = true;
		Time.timeScale = 0.5f;
		Debug.Log("<color=#ff33cc>Change timeScale = " + Time.timeScale + "</color>");
		ShakeCamera.Instance.DoShake();
		this.Pool_EffectPlayerDieAllLife();
	}

	/// <summary>
	/// Each spawner does nothing when its prefab is unset in EffectList; death effects appear at
	/// the aircraft, and level-start and victory effects appear at posFxVic.
	/// </summary>
	public void Pool_EffectPlayerDieOneLife()
	{
		if (EffectList.Instance.playerDie != null)
		{
			PoolManager.Pools["ExplosionPool"].Spawn(EffectList.Instance.playerDie, this.aircraftTrans.position, Quaternion.identity).GetComponent<ParticleSystem>().Play(true);
		}
	}

	public void Pool_EffectPlayerDieAllLife()
	{
		if (EffectList.Instance.playerDieAllLife != null)
		{
			PoolManager.Pools["ExplosionPool"].Spawn(EffectList.Instance.playerDieAllLife, this.aircraftTrans.position, Quaternion.identity).GetComponent<ParticleSystem>().Play(true);
		}
	}

	public void Pool_EffectStartLevel()
	{
		if (EffectList.Instance.fxStartLevel != null)
		{
			PoolManager.Pools["ExplosionPool"].Spawn(EffectList.Instance.fxStartLevel, this.posFxVic, Quaternion.identity).GetComponent<ParticleSystem>().Play(true);
		}
	}

	public void Pool_EffectVictory()
	{
		if (EffectList.Instance.fxVictory != null)
		{
			PoolManager.Pools["ExplosionPool"].Spawn(EffectList.Instance.fxVictory, this.posFxVic, Quaternion.identity).GetComponent<ParticleSystem>().Play(true);
		}
	}

	private PlayerInit playerInitIns;

	/// <summary>
	/// Movement bounds in world units, set once in Start.
	/// </summary>
	private float posMaxMoveLeft;

	private float posMaxMoveRight;

	private float posMaxMoveTop;

	private float posMaxMoveBottom;

	private Camera cmr;

	private Vector3 screenPoint;

	private Vector3 offset;

	private Vector3 curScreenPointOrigi;

	private Vector3 curScreenPointStep1;

	private Vector3 curScreenPointStep2;

	private Vector3 posScreenChange;

	private Vector3 posChangePlayerBonus;

	private Vector3 newPositionPlayer;

	private Transform aircraftTrans;

	private Vector3 posInitStart;

	private Vector3 posInitTarget;

	private SpriteRenderer sAircraft;

	private CircleCollider2D collider2DIns;

	public GameObject fx_Duoi;

	private TweenAlpha tweenAlphaDie;

	/// <summary>
	/// Pointer position used as the reference for the next frame's delta.
	/// </summary>
	protected Vector3 lastMousePos;

	private float step;

	private Touch currentTouch;

	private bool currentTouchChanged;

	private Vector3 mousePos;

	/// <summary>
	/// Multiplier on the pointer delta; stays 1 until Start reads the cached setting.
	/// </summary>
	private float speedSensitivity = 1f;

	public float playerSpeed = 8f;

	public float relativeScale = 1f;

	/// <summary>
	/// Id of the followed finger, or -1 when none is latched.
	/// </summary>
	private int currentTouchId = -1;

	/// <summary>
	/// Selects fractional motion (true) or MoveTowards motion (false) in RelativeMove.
	/// </summary>
	public bool lerpMove = true;

	/// <summary>
	/// Fixed spawn point for the level-start and victory effects.
	/// </summary>
	private Vector3 posFxVic = new Vector3(0f, 2f, 0f);
}
