/*
 * Turns pointer input into attacks for the weapon that the manager reports as current, and runs
 * the pools of splatters, swipe flashes, bullets and gnome bombs that those attacks use. Start
 * fills each pool in advance. Each unpaused Update first ticks every active pooled object through
 * UpdateSplatters, then handles the press, hold and release of the left button for each weapon
 * number. For weapon 1, pointer movement between frames is swept with a capsule cast, and
 * ZombieHit pulls effects from the pools for each target hit. Pooled objects go back to their idle
 * list when their GameObject becomes inactive or when a Deactivate method is called.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TrailController: MonoBehaviour {

	/// <summary>
	/// Carries the TrailRenderer that is shown only while a weapon 1 swipe is active.
	/// </summary>
	public GameObject trailObject;
	private TrailRenderer trail;

	public GameObject bigBloodPrefab;
	public GameObject littleBloodPrefab;
	public GameObject splatterPrefab;
	public GameObject splatter2Prefab;
	public GameObject splatter3Prefab;
	public GameObject splatter4Prefab;
	public GameObject splatter5Prefab;
	public GameObject splatter6Prefab;
	public GameObject splatter7Prefab;
	public GameObject swipeFlash1Prefab;
	public GameObject swipeFlash2Prefab;
	/// <summary>
	/// Splatter pool. Idle instances sit in availableSplatters, and the ones being updated each
	/// frame sit in activeSplatters; entries move between the two lists.
	/// </summary>
	private IList<SplatterController> activeSplatters;
	private IList<SplatterController> availableSplatters;

	/// <summary>
	/// Flash pool: CreateFlashes takes from the front of swipeFlashOnes, and UpdateSplatters or
	/// DeactivateFlashOne hands flashes back.
	/// </summary>
	private IList<SwipeFlash1Controller> swipeFlashOnes;
	private IList<SwipeFlash1Controller> activeFlashOnes;

	public GameObject gnomeBombPrefab;
	public GameObject bulletPrefab;
	public GameObject mowerPrefab;
	public GameObject nukePrefab;

	/// <summary>
	/// Bullet pool, used in the same idle/active way as the splatter lists.
	/// </summary>
	private IList<BulletController> bulletList;
	private IList<BulletController> activeBullets;

	/// <summary>
	/// Gnome bomb pool, used in the same idle/active way as the bullet lists.
	/// </summary>
	private IList<GnomeBombController> gnomeList;
	private IList<GnomeBombController> activeGnomes;

	private GameObject mowerObject;
	private MowerController mower;

	private GameObject nukeObject;
	private NukeController nuke;

	/// <summary>
	/// swipeDirection is the normalized movement of the last held frame. The two "previous" fields
	/// are snapshots taken once every angleCheckLimit+1 held frames.
	/// </summary>
	private Vector3 swipeDirection;
	private Vector3 previousSwipeDirection;
	private Vector3 swipeDirectionWithDist;
	private Vector3 previousSwipeDirectionWithDist;
	private Vector3 previousPosition;
	private Vector3 currentPosition;
	private Vector3 startPos;

	public GameManager manager;

	private Transform myTransform;

	/// <summary>
	/// Each current* value counts down by Time.deltaTime and is reset to its matching base value.
	/// </summary>
	private float bulletTimer;
	private float currentBulletTime;
	private float currentStillTime;
	private float stillTimer;
	private float currentSwipeTime;
	private float swipeTime;

	public AudioSource slice1;
	public AudioSource slice2;

	private int xOffset;
	private int yOffset;

	/// <summary>
	/// Swipe heading in degrees for the current and the previous measured frame. firstAngleCheck
	/// skips the turn test on the first measurement after a reset, because previousAngle is not yet
	/// meaningful.
	/// </summary>
	private float angle;
	private float previousAngle;
	private bool firstAngleCheck;

	/// <summary>
	/// True until a press or hold in the valid area turns the trail on. It lets a hold that started
	/// below the cutoff begin a swipe later.
	/// </summary>
	private bool swipeNotActive;

	private int angleCheckCount;
	private int angleCheckLimit;

	// Use this for initialization
	void Start () {

		// The counter runs 0..5 and snapshots at 5, so the previous direction refreshes every
		// sixth held frame.
		angleCheckCount = 0;
		angleCheckLimit = 5;

		myTransform = transform;
		// The trail stays hidden until a weapon 1 swipe starts.
		trail = trailObject.GetComponent<TrailRenderer>();
		trail.enabled = false;
		swipeNotActive = true;

		swipeDirection = new Vector3(0, 0, 0);

		
		// Starting position, centered on the screen but not scaled.
		startPos = Input.mousePosition;
		startPos.z = 0;
		startPos.x -= Screen.width/2;
		startPos.y -= Screen.height/2;

		previousPosition = startPos;
		currentPosition = startPos;

		// A hold fires one bullet every 0.1 s, which is ten shots a second.
		bulletTimer = 0.1f;
		currentBulletTime = bulletTimer;

		// The combo ends after 0.5 s of near-still frames or 1 s of swiping, whichever comes
		// first.
		stillTimer = 0.5f;
		currentStillTime = stillTimer;
		swipeTime = 1.0f;
		currentSwipeTime = swipeTime;

		xOffset = Screen.width/2;
		yOffset = Screen.height/2;


		//Splatter stuff

		availableSplatters = new List<SplatterController> ();
		// Each of the seven splatter prefabs gets one instance here plus four in its loop, so the
		// pool starts with 35 splatters.
		GameObject g = Instantiate(splatterPrefab) as GameObject;
		SplatterController s = g.GetComponent<SplatterController>();
		availableSplatters.Add (s);
		for (int i = 0; i < 4; ++i) {
			g = Instantiate(splatterPrefab) as GameObject;
			s = g.GetComponent<SplatterController>();
			availableSplatters.Add (s);
		}
		g = Instantiate(splatter2Prefab) as GameObject;
		s = g.GetComponent<SplatterController>();
		availableSplatters.Add (s);

		for (int i = 0; i < 4; ++i) {
			g = Instantiate(splatter2Prefab) as GameObject;
			s = g.GetComponent<SplatterController>();
			availableSplatters.Add (s);
		}


		g = Instantiate(splatter3Prefab) as GameObject;
		s = g.GetComponent<SplatterController>();
		availableSplatters.Add (s);

		for (int i = 0; i < 4; ++i) {
			g = Instantiate(splatter3Prefab) as GameObject;
			s = g.GetComponent<SplatterController>();
			availableSplatters.Add (s);
		}


		g = Instantiate(splatter4Prefab) as GameObject;
		s = g.GetComponent<SplatterController>();
		availableSplatters.Add (s);

		for (int i = 0; i < 4; ++i) {
			g = Instantiate(splatter4Prefab) as GameObject;
			s = g.GetComponent<SplatterController>();
			availableSplatters.Add (s);
		}


		g = Instantiate(splatter5Prefab) as GameObject;
		s = g.GetComponent<SplatterController>();
		availableSplatters.Add (s);

		for (int i = 0; i < 4; ++i) {
			g = Instantiate(splatter5Prefab) as GameObject;
			s = g.GetComponent<SplatterController>();
			availableSplatters.Add (s);
		}


		g = Instantiate(splatter6Prefab) as GameObject;
		s = g.GetComponent<SplatterController>();
		availableSplatters.Add (s);

		for (int i = 0; i < 4; ++i) {
			g = Instantiate(splatter6Prefab) as GameObject;
			s = g.GetComponent<SplatterController>();
			availableSplatters.Add (s);
		}


		g = Instantiate(splatter7Prefab) as GameObject;
		s = g.GetComponent<SplatterController>();
		availableSplatters.Add (s);

		for (int i = 0; i < 4; ++i) {
			g = Instantiate(splatter7Prefab) as GameObject;
			s = g.GetComponent<SplatterController>();
			availableSplatters.Add (s);
		}


		activeSplatters = new List<SplatterController> ();


		//Blade stuff

		swipeFlashOnes = new List<SwipeFlash1Controller> ();
		// Nine flashes are parked off-screen at x = -1000. The quaternion (0, 0, 0.707, 0.707) is
		// about a 90 degree turn around z.
		GameObject a = Instantiate(swipeFlash1Prefab, new Vector3(-1000, 0, 0), new Quaternion(0, 0, 0.707f, 0.707f)) as GameObject;
		SwipeFlash1Controller p = a.GetComponent<SwipeFlash1Controller>();
		swipeFlashOnes.Add (p);

		for (int i = 0; i < 8; ++i) {
			a = Instantiate(swipeFlash1Prefab, new Vector3(-1000, 0, 0), new Quaternion(0, 0, 0.707f, 0.707f)) as GameObject;
			p = a.GetComponent<SwipeFlash1Controller>();
			swipeFlashOnes.Add (p);
		}

		activeFlashOnes = new List<SwipeFlash1Controller> ();


		//Bullet stuff

		bulletList = new List<BulletController> ();
		// Fifteen bullets are parked off-screen.
		GameObject h = Instantiate(bulletPrefab, new Vector3(-1000, 0, 0), Quaternion.identity) as GameObject;
		BulletController b = h.GetComponent<BulletController>();
		bulletList.Add (b);

		for (int i = 0; i < 14; ++i) {
			h = Instantiate(bulletPrefab, new Vector3(-1000, 0, 0), Quaternion.identity) as GameObject;
			b = h.GetComponent<BulletController>();
			bulletList.Add (b);
		}

		activeBullets = new List<BulletController> ();

		//GnomeBomb stuff

		gnomeList = new List<GnomeBombController> ();
		// Five gnome bombs: the first at x = -1000, the other four at x = -2000, stacked at y 0,
		// 100, 200 and 300.
		GameObject j = Instantiate(gnomeBombPrefab, new Vector3(-1000, 0, 0), Quaternion.identity) as GameObject;
		GnomeBombController c = j.GetComponent<GnomeBombController>();
		gnomeList.Add (c);

		for (int i = 0; i < 4; ++i) {
			j = Instantiate(gnomeBombPrefab, new Vector3(-2000, 0 + (i*100), 0), Quaternion.identity) as GameObject;
			c = j.GetComponent<GnomeBombController>();
			gnomeList.Add (c);
		}

		activeGnomes = new List<GnomeBombController> ();

		//Mower Stuff
		mowerObject = Instantiate(mowerPrefab, new Vector3(-1000, 0, 0), Quaternion.identity) as GameObject;
		mower = mowerObject.GetComponent<MowerController>();

		//Nuke Stuff
		nukeObject = Instantiate(nukePrefab, new Vector3(-1000, 0, 0), Quaternion.identity) as GameObject;
		nuke = nukeObject.GetComponent<NukeController>();

	}
	
	// Update is called once per frame
	void Update () {
		// While paused nothing runs: no pool updates, no input and no repositioning.
		if (!manager.GetIsPaused ()) {
			UpdateSplatters ();

			if (Input.GetMouseButtonDown(0)) {
				switch (manager.GetCurrentWeapon ()) {
				case 1:
					// The pointer is centered, then scaled to an 800 by 480 field. On a 1600x960
					// screen, the pointer at (1200, 240) becomes x = 400*0.5 = 200 and y =
					// -240*0.5 = -120.
					Vector3 firstUsePosition = Input.mousePosition;
					firstUsePosition.z = -250;
					firstUsePosition.x -= Screen.width / 2;
					firstUsePosition.y -= Screen.height / 2;
					firstUsePosition.x = firstUsePosition.x * (800f / Screen.width);
					firstUsePosition.y = firstUsePosition.y * (480f / Screen.height);
					currentPosition = firstUsePosition;
					previousPosition = firstUsePosition;
					// A press below y = -200 does not start a swipe; a later hold above that line
					// can still start one through the hold branch.
					if (firstUsePosition.y > -200) {
						swipeNotActive = false;
						mower.EndUse (); //Mower can only be used as a trail, and not as a stabby stick. Therefore, we have to end it here
						trail.GetComponent<TrailRenderer> ().enabled = true;
						manager.SetComboActive (true);
						// Clears the angle tracking so the first measured heading of this swipe is
						// not compared with the last swipe's.
						previousAngle = 0;
						angle = 0;
						firstAngleCheck = true;
					}
					break;
				case 2:
					Vector3 gnomePosition = Input.mousePosition;
					// This z is replaced by -250 inside PlaceGnomeBomb.
					gnomePosition.z = 380;
					gnomePosition.x -= Screen.width / 2;
					gnomePosition.y -= Screen.height / 2;
					gnomePosition.x = gnomePosition.x * (800f / Screen.width);
					gnomePosition.y = gnomePosition.y * (480f / Screen.height);
					if (gnomePosition.y > -115) {
						PlaceGnomeBomb (gnomePosition);
					}
					break;

				case 3:
					Vector3 shotPosition = Input.mousePosition;
					float shotY = (shotPosition.y - Screen.height/2) * (480f / Screen.height);
					// The first shot fires at press time at the pointer's height, scaled like the
					// held shots.
					if (shotY > -200) {
						ShootBullet (shotY);
					}
					break;

				case 4:
					Vector3 mowerPosition = Input.mousePosition;
					mowerPosition.z = -250;
					mowerPosition.x -= Screen.width/2;
					mowerPosition.y -= Screen.height/2;
					mowerPosition.x = mowerPosition.x * (800f / Screen.width);
					mowerPosition.y = mowerPosition.y * (480f / Screen.height);
					// The press cutoff is -180, while the hold branch accepts down to -220.
					if (mowerPosition.y > -180) {
						mower.StartUp ();
						mowerObject.transform.position = mowerPosition;
					}

					break;

				case 5:
					Vector3 nukePosition = Input.mousePosition;
					nukePosition.z = -250;
					nukePosition.x -= Screen.width/2;
					nukePosition.y -= Screen.height/2;
					nukePosition.x = nukePosition.x * (800f / Screen.width);
					nukePosition.y = nukePosition.y * (480f / Screen.height);
					// Each accepted press explodes the nuke and takes 673 from the blood level.
					if (nukePosition.y > -180) {
						Debug.Log("Nuke pressed at: " + nukePosition);
						nuke.Explode ();
						manager.ChangeBloodLevel (-673);
					}

					break;
				}
			}

			if (Input.GetMouseButton (0)) {
				switch (manager.GetCurrentWeapon ()) {

				case 1:
					Vector3 usePosition = Input.mousePosition;
					usePosition.z = -250;
					usePosition.x -= Screen.width/2;
					usePosition.y -= Screen.height/2;
					usePosition.x = usePosition.x * (800f / Screen.width);
					usePosition.y = usePosition.y * (480f / Screen.height);

					// Starts a swipe on hold when the press itself fell below the cutoff.
					if (usePosition.y > -200 && swipeNotActive) {
						swipeNotActive = false; 
						mower.EndUse (); //Mower can only be used as a trail, and not as a stabby stick. Therefore, we have to end it here
						trail.GetComponent<TrailRenderer> ().enabled = true;
						manager.SetComboActive (true);
						previousAngle = 0;
						angle = 0;
						firstAngleCheck = true;
					}

					// Shifts the last frame's point back, so each frame sweeps the segment from
					// previousPosition to currentPosition.
					previousPosition = currentPosition;

					currentPosition = usePosition;

					// Snapshots happen on the sixth held frame and every sixth frame after it.
					// Until the first snapshot, previousSwipeDirection is zero and the angle test
					// below is skipped.
					if (angleCheckCount == angleCheckLimit) {
						angleCheckCount = 0;
						previousSwipeDirection = swipeDirection;
						previousSwipeDirectionWithDist = swipeDirectionWithDist;
					} else {
						angleCheckCount++;
					}

					swipeDirectionWithDist = currentPosition - previousPosition;
					swipeDirection = swipeDirectionWithDist.normalized;

					float dist = swipeDirectionWithDist.magnitude;

					// Only frames moving under 10 units drain the still timer, and any faster
					// frame refills it. A combo therefore ends after 0.5 s of near-still frames in
					// a row.
					if (dist < 10) {
						currentStillTime -= Time.deltaTime;
						if (currentStillTime <= 0) {
							manager.SetComboActive (false);
							currentStillTime = stillTimer; //Reset timer
							currentSwipeTime = swipeTime;
							previousAngle = 0;
							angle = 0;
							firstAngleCheck = true;
						}
					} else {
						currentStillTime = stillTimer;
						manager.SetComboActive (true);
					}

					// A fast frame, over 100 units, plays a slice sound; a long swipe can play one
					// every frame.
					if (dist > 100) {
						PlaySliceSound ();
					}

					// A combo lasts at most swipeTime (1 s). It then ends, and the timer restarts
					// while the swipe continues.
					if (currentSwipeTime > 0) {
						currentSwipeTime -= Time.deltaTime;
					} else {
						manager.SetComboActive (false);
						currentSwipeTime = swipeTime;
						previousAngle = 0;
						angle = 0;
						firstAngleCheck = true;
					}

					if (swipeDirection != Vector3.zero && previousSwipeDirection != Vector3.zero) {
						previousAngle = angle;

						// Atan2 gives the heading in degrees in the range -180..180.
						Vector2 swipeDir = new Vector2 (swipeDirection.x, swipeDirection.y).normalized;
						float angleX = Mathf.Atan2 (swipeDir.y, swipeDir.x);
						angle = angleX * Mathf.Rad2Deg;

						float difference = angle - previousAngle;

						// Wraps the turn into -180..180. For example, a heading of 170 after -170
						// gives 340, which becomes -20, so it counts as a small turn.
						if (difference > 180) {
							difference -= 360;
						} else if (difference < -180) {
							difference += 360;
						}

						if (firstAngleCheck) {
							firstAngleCheck = false;
						} else if (difference > 30 || difference < -30) {
							manager.SetComboActive (false);
							currentSwipeTime = swipeTime;
							previousAngle = 0;
							angle = 0;
							firstAngleCheck = true;
						}
					}

					// A vertical capsule spanning z -250..250 with radius 3 is swept from the
					// previous point along the frame's direction for its length. This hits
					// everything crossed since the last frame, whatever its depth.
					Vector3 bottomOfCapsule = new Vector3 (previousPosition.x, previousPosition.y, -250);
					Vector3 topOfCapsule = new Vector3 (previousPosition.x, previousPosition.y, 250);

					RaycastHit[] hits;
					hits = Physics.CapsuleCastAll(bottomOfCapsule, topOfCapsule, 3.0f, swipeDirection, dist);
					for (int i = 0; i < hits.Length; ++i) {
						RaycastHit hit = hits [i];
						ZombieHit (hit.collider);
					}

					break;
				case 3:
					// The first held shot waits bulletTimer after the press-time shot.
					currentBulletTime -= Time.deltaTime;
					if (currentBulletTime <= 0) {
						float y = (Input.mousePosition.y - Screen.height/2);
						y *= 480f / Screen.height;
						ShootBullet (y);
						currentBulletTime = bulletTimer;
					}
					break;

				case 4:
					Vector3 mowerPosition = Input.mousePosition;
					mowerPosition.z = -250;
					mowerPosition.x -= Screen.width/2;
					mowerPosition.y -= Screen.height/2;
					mowerPosition.x = mowerPosition.x * (800f / Screen.width);
					mowerPosition.y = mowerPosition.y * (480f / Screen.height);
					// The mower only moves and updates while the pointer is above -220. Blood
					// drains at 100 per second while the button is held, wherever the pointer is.
					if (mowerObject != null && mowerPosition.y > -220) {
						mower.PrivateUpdate ();
						mowerObject.transform.position = mowerPosition;
					}
					manager.ChangeBloodLevel (100 * (Time.deltaTime * -1));
					break;
				}
			} else if (Input.GetMouseButtonUp (0)) {

				switch (manager.GetCurrentWeapon ()) {
				case 1:
					// Resets every piece of swipe state, so the next press starts with a clean
					// combo, timers and angle.
					trail.GetComponent<TrailRenderer>().enabled = false;
					manager.SetComboActive (false);
					currentSwipeTime = swipeTime;
					previousAngle = 0;
					angle = 0;
					firstAngleCheck = true;
					swipeNotActive = true;
					currentStillTime = stillTimer;
					break;
				case 3:
					// The next hold waits a full interval after its press-time shot.
					currentBulletTime = bulletTimer;
					break;
				case 4:
					mower.EndUse ();
					break;
				}
			}

			// Only weapon 1 changes currentPosition, so with the other weapons this object stays
			// at the last swipe point.
			myTransform.position = currentPosition;
		}
	}

	/// <summary>
	/// Runs for each capsule hit while the trail is on. isDead starts true, so colliders with other
	/// tags get no effects. IsKilled is read before the kill call, so blood and flashes appear only
	/// for targets that were alive before this hit. Cats are killed without effects, and the Doggy
	/// tag is handled on its own.
	/// </summary>
	void ZombieHit(Collider zombieCollider) {
		if (!manager.GetIsPaused () && trail.enabled) {
			bool isDead = true;
			if (zombieCollider.gameObject.tag == "Zombie" || zombieCollider.gameObject.tag == "Granny" || zombieCollider.gameObject.tag == "Cat") {
				if (zombieCollider.gameObject.tag == "Zombie") {
					ZombieController zombie = zombieCollider.GetComponentInChildren<ZombieController>();
					isDead = zombie.IsKilled ();
					zombie.KillZombie(1, false);
				} else if (zombieCollider.gameObject.tag == "Granny") {
					GrannyController zombie = zombieCollider.GetComponentInChildren<GrannyController>();
					isDead = zombie.IsKilled ();
					zombie.KillZombie(1, false);
				} else if (zombieCollider.gameObject.tag == "Cat") {
					CatController zombie = zombieCollider.GetComponentInChildren<CatController>();
					isDead = zombie.IsKilled ();
					zombie.KillCat ();
				}

				if (!isDead && zombieCollider.gameObject.tag != "Cat") {
					Transform transformer = zombieCollider.gameObject.transform;
					// The effects are turned to the current swipe heading in degrees.
					Vector2 swipeDir = new Vector2 (swipeDirection.x, swipeDirection.y);
					float angleX = Mathf.Atan2 (swipeDir.y, swipeDir.x);
					float angle = angleX * Mathf.Rad2Deg;
					if (zombieCollider.tag == "Granny") {
						InstantiateParticles (transformer.position, angle, true);
					} else {
						InstantiateParticles (transformer.position, angle, false);
					}
					if (zombieCollider.gameObject.tag == "Granny") {
						// Flashes sit at z = -380, in front of the swept capsule's range.
						CreateFlashes (new Vector3 (transformer.position.x, transformer.position.y, -380), angle, true);
					} else {
						CreateFlashes (new Vector3 (transformer.position.x, transformer.position.y, -380), angle, false);
					}
				}
			}

			if (zombieCollider.gameObject.tag == "Doggy") {
				DoggyController doggy = zombieCollider.gameObject.GetComponent<DoggyController>();
				doggy.TransformDoggy ();
			}


		}
	}

	/// <summary>
	/// Returns a random x and y offset, each within -50..50, with z left at 0.
	/// </summary>
	Vector3 RandomOffset() {
		return new Vector3 (Random.Range (-50.0f, 50.0f), Random.Range (-50.0f, 50.0f), 0);
	}

	/// <summary>
	/// Places a splatter at depth 250; granny hits are shifted right by 0..75 and down by 80..100.
	/// When the pool is empty, a new splatter of a random type is created; it joins the idle list
	/// once UpdateSplatters finds it inactive. Otherwise a random idle splatter is moved to the
	/// active list.
	/// </summary>
	public void InstantiateParticles(Vector3 a_position, float rot, bool isGranny) {
		Vector3 position = new Vector3(a_position.x, a_position.y, 250);
		if (isGranny) {
			position.x += Random.Range (0.0f, 75.0f);
			position.y -= Random.Range (80.0f, 100.0f);
		}
		if (availableSplatters.Count == 0) {
			// The integer Range excludes its upper bound, so splatterType is 0..6 and default is
			// never reached.
			int splatterType = Random.Range (0, 7);
			GameObject splatterObject = null;
			switch (splatterType) {
			case 0:
				splatterObject = Instantiate(splatterPrefab) as GameObject;
				break;
			case 1:
				splatterObject = Instantiate(splatter2Prefab) as GameObject;
				break;
			case 2:
				splatterObject = Instantiate(splatter3Prefab) as GameObject;
				break;
			case 3:
				splatterObject = Instantiate(splatter4Prefab) as GameObject;
				break;
			case 4:
				splatterObject = Instantiate(splatter5Prefab) as GameObject;
				break;
			case 5:
				splatterObject = Instantiate(splatter6Prefab) as GameObject;
				break;
			case 6:
				splatterObject = Instantiate(splatter7Prefab) as GameObject;
				break;
			default:
				splatterObject = Instantiate(splatterPrefab) as GameObject;
				break;
			}
			if (splatterObject != null) {
				SplatterController splatter = splatterObject.GetComponent<SplatterController> ();
				splatter.SetPosition (position);
				splatter.SetRotation (rot);
				activeSplatters.Add (splatter);
			}
		} else {
			int rand = Random.Range (0, availableSplatters.Count);
			availableSplatters[rand].SetPosition (position);
			availableSplatters[rand].SetRotation (rot);
			activeSplatters.Add (availableSplatters[rand]);
			availableSplatters.RemoveAt (rand);
		}
	}

	void PlaySliceSound() {

		// The integer Range gives 0 or 1, so one of the two sources plays.
		int sound = Random.Range (0, 2);
		float pitch = Random.Range (1.75f, 1.0f);

		switch(sound) {
		case 0:
			slice1.pitch = pitch;
			slice1.Play();
			break;
		case 1:
			slice2.pitch = pitch;
			slice2.Play();
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Ends mower use if the mower object still exists.
	/// </summary>
	public void DestroyMower() {
		if (mowerObject != null) {
			mower.EndUse ();
		}
	}

	/// <summary>
	/// This overload hands a target vector to the flash's SetRotation; the randomized offset puts
	/// it 5..25 units lower. A new flash is created at pos when the pool is empty, and otherwise
	/// the first idle flash is moved there.
	/// </summary>
	void CreateFlashes(Vector3 position, Vector3 lookAtPos, bool doRandomise) {
		float rot = Random.Range (0.0f, 360.0f);
		float offsetX;
		float offsetY;
		if (doRandomise) {
			offsetX = Random.Range (-50.0f, 50.0f);
			offsetY = Random.Range (-5.0f, -25.0f);
		} else {
			offsetX = 0;
			offsetY = 0;
		}
		Vector3 pos = new Vector3 (position.x + offsetX, position.y + offsetY, position.z);
		if (swipeFlashOnes.Count == 0) {
			GameObject g = Instantiate(swipeFlash1Prefab, pos, Quaternion.identity) as GameObject;
			SwipeFlash1Controller s = g.GetComponent<SwipeFlash1Controller>();
			s.SetRotation (lookAtPos);
			activeFlashOnes.Add (s);
		} else {
			swipeFlashOnes[0].SetPosition (pos);
			swipeFlashOnes[0].SetRotation (lookAtPos);
			activeFlashOnes.Add (swipeFlashOnes[0]);
			swipeFlashOnes.Remove (swipeFlashOnes[0]);
		}
	}

	/// <summary>
	/// This overload is the one ZombieHit uses and takes a heading in degrees. Granny hits shift
	/// the flash 40..60 units down and up to 50 units sideways.
	/// </summary>
	void CreateFlashes(Vector3 position, float rotation, bool doRandomise) {
		float rot = Random.Range (0.0f, 360.0f);
		float offsetX;
		float offsetY;
		if (doRandomise) {
			offsetX = Random.Range (-50.0f, 50.0f);
			offsetY = Random.Range (-40.0f, -60.0f);
		} else {
			offsetX = 0;
			offsetY = 0;
		}
		Vector3 pos = new Vector3 (position.x + offsetX, position.y + offsetY, position.z);
		if (swipeFlashOnes.Count == 0) {
			GameObject g = Instantiate(swipeFlash1Prefab, pos, Quaternion.identity) as GameObject;
			SwipeFlash1Controller s = g.GetComponent<SwipeFlash1Controller>();
			s.SetRotation (rotation);
			activeFlashOnes.Add (s);
		} else {
			swipeFlashOnes[0].SetPosition (pos);
			swipeFlashOnes[0].SetRotation (rotation);
			activeFlashOnes.Add (swipeFlashOnes[0]);
			swipeFlashOnes.Remove (swipeFlashOnes[0]);
		}
	}

	/// <summary>
	/// Moves a flash from the active list back to the idle pool.
	/// </summary>
	public void DeactivateFlashOne(SwipeFlash1Controller flash) {
		swipeFlashOnes.Add (flash);
		activeFlashOnes.Remove (flash);
	}

	/// <summary>
	/// Each gnome bomb costs 50 blood and always sits at z = -250, whatever z the caller passed.
	/// </summary>
	void PlaceGnomeBomb(Vector3 position) {
		manager.ChangeBloodLevel (-50);
		Vector3 pos = new Vector3(position.x, position.y, -250);
		if (gnomeList.Count == 0) {
			GameObject g = Instantiate(gnomeBombPrefab, pos, Quaternion.identity) as GameObject;
			GnomeBombController s = g.GetComponent<GnomeBombController>();
			activeGnomes.Add (s);
		} else {
			gnomeList[0].SetUp (pos);
			activeGnomes.Add (gnomeList[0]);
			gnomeList.Remove (gnomeList[0]);
		}
	}
		
	public void DeactivateGnome(GnomeBombController gnome) {
		gnomeList.Add (gnome);
		activeGnomes.Remove (gnome);
	}

	/// <summary>
	/// Resets every active gnome and returns it to the idle list until the active list is empty.
	/// </summary>
	public void DeactivateAllGnomes() {
		while (activeGnomes.Count > 0) {
			if (activeGnomes[0] != null) {
				activeGnomes[0].Reset();
			}
			gnomeList.Add (activeGnomes[0]);
			activeGnomes.RemoveAt (0);
		}
	}

	/// <summary>
	/// Each shot costs 12 blood, which is 120 a second when held. Bullets start at x = 520, past
	/// the right edge of the 800-wide field, at the pointer's height.
	/// </summary>
	void ShootBullet(float yPosition) {
		manager.ChangeBloodLevel (-12);
		Vector3 pos = new Vector3(520, yPosition, -250);
		if (bulletList.Count == 0) {
			GameObject g = Instantiate(bulletPrefab, pos, Quaternion.identity) as GameObject;
			BulletController s = g.GetComponent<BulletController>();
			activeBullets.Add (s);
		} else {
			bulletList[0].SetUp (pos);
			activeBullets.Add (bulletList[0]);
			bulletList.Remove (bulletList[0]);
		}
	}

	/// <summary>
	/// Moves a bullet from the active list back to the idle pool.
	/// </summary>
	public void DeactivateBullet(BulletController bullet) {
		bulletList.Add (bullet);
		activeBullets.Remove (bullet);
	}

	/// <summary>
	/// Also clears the flashes. Live entries are destroyed and returned to their pools, and null
	/// entries are only dropped from the active lists.
	/// </summary>
	public void DeactivateAllSplatters() {
		while (activeFlashOnes.Count != 0) {
			if (activeFlashOnes [0] != null) {
				activeFlashOnes [0].DestroyFlash ();
				swipeFlashOnes.Add (activeFlashOnes [0]);
			}
			activeFlashOnes.RemoveAt (0);
		}
		while (activeSplatters.Count != 0) {
			if (activeSplatters [0] != null) {
				activeSplatters [0].DestroySplatter ();
				availableSplatters.Add (activeSplatters [0]);
			}
			activeSplatters.RemoveAt (0);
		}
	}

	public void EnableTrail() {
		trail.GetComponent<TrailRenderer> ().enabled = true;
	}

	/// <summary>
	/// Each loop advances the index only when it keeps an entry. Removing an entry shifts the next
	/// one into slot i, so no entry is skipped. Inactive objects go back to their idle list here,
	/// which is how objects created when a pool ran dry enter the pool.
	/// </summary>
	public void UpdateSplatters() {
		for (int i = 0; i < activeSplatters.Count;) {
			if (activeSplatters [i].gameObject.active) {
				activeSplatters [i].PrivateUpdate ();
				i++;
			} else {
				availableSplatters.Add (activeSplatters [i]);
				activeSplatters.RemoveAt (i);
			}
		}

		for (int i = 0; i < activeFlashOnes.Count;) {
			if (activeFlashOnes [i].gameObject.active) {
				activeFlashOnes [i].PrivateUpdate ();
				i++;
			} else {
				swipeFlashOnes.Add (activeFlashOnes [i]);
				activeFlashOnes.RemoveAt (i);
			}
		}

		for (int i = 0; i < activeGnomes.Count;) {
			if (activeGnomes [i].gameObject.active) {
				activeGnomes [i].PrivateUpdate ();
				i++;
			} else {
				gnomeList.Add (activeGnomes [i]);
				activeGnomes.RemoveAt (i);
			}
		}

		for (int i = 0; i < activeBullets.Count;) {
			if (activeBullets [i].gameObject.active) {
				activeBullets [i].PrivateUpdate ();
				i++;
			} else {
				bulletList.Add (activeBullets [i]);
				activeBullets.RemoveAt (i);
			}
		}

		// The nuke only gets its update while its object is active.
		if (nukeObject.active) {
			nuke.PrivateUpdate ();
		}
	}
}
