/*
 * Runs one level's game loop on top of GameManager: Start disables the special-weapon buttons,
 * picks the fence or the bed as defenceScript from mapType, and creates the countdown. Each Update
 * refreshes the score and life text and slides the tutorial images away. On mapType 0 it also
 * spawns and recycles foreground objects. It counts the timer down in gameType 1 and ends the run
 * when time or life runs out. It then spawns through GenerateSurvivalZombies or
 * GenerateLastStandZombies, both timed from gameTime and the shared zombieCountdown field. Once
 * endGame is set, EndGame runs every frame: in survival on mapType 0 it resets the scene onto
 * mapType 1 and play goes on, otherwise it pans the camera, records stats through
 * Manager.Instance() and hands over to endScreenManager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class OutsideLevel1Manager : GameManager {

	/// <summary>
	/// Its FenceController becomes defenceScript when mapType is 0.
	/// </summary>
	public GameObject fenceObject;
	FenceController fence;

	/// <summary>
	/// Its BedController becomes defenceScript on any other mapType, and again after the map reset
	/// in EndGame.
	/// </summary>
	public GameObject bedObject;
	BedController bed;

	float packTime;
	float currentPackTime;
	/// <summary>
	/// maxPackSize is drawn at each howl and currentPackSize counts pack zombies spawned since
	/// then; generatingPack and howlPlayed stay true only while gameTime is inside the howl window.
	/// </summary>
	int maxPackSize;
	int currentPackSize;
	bool generatingPack;
	bool howlPlayed;

	float doggyTimer;
	float currentDoggyTime;

	/// <summary>
	/// Seconds between random zombie sounds; Update counts currentPlaySoundTime down and refills it
	/// from this.
	/// </summary>
	float playSoundTimer;
	float currentPlaySoundTime;

	void Start () {


		Setup();
		timeTextSizeChanged = false;
		lifeTextSizeChanged = false;

		// All four special-weapon buttons start disabled; UpdateHUD enables each one once the
		// blood bar passes its activation position.
		gnomeButton.controlIsEnabled = false;
		gunButton.controlIsEnabled = false;
		mowerButton.controlIsEnabled = false;
		nukeButton.controlIsEnabled = false;

		
		fence = fenceObject.GetComponent<FenceController>();
		bed = bedObject.GetComponent<BedController>();

		// mapType 0 defends with the fence, and any other value with the bed.
		if(mapType == 0)
			defenceScript = fence;
		else
			defenceScript = bed;

		if(gameType == 1)
			packTime = 5.0f;

		currentPackTime = packTime;

		currentPackSize = 0;
		generatingPack = false;


		// Weapon 1 is the starting weapon, and the map reset in EndGame selects it again with
		// SetWeapon(1).
		currentWeapon = 1;


		// A zombie sound plays every 2.5 seconds of unpaused play.
		playSoundTimer = 2.5f;
		currentPlaySoundTime = playSoundTimer;

		if(gameType == 1){
			doggyTimer = 8.0f;
			currentDoggyTime = doggyTimer;
		}

		// The countdown is created from its prefab here and is started again in EndGame after the
		// map switch.
		GameObject countdownObject = (GameObject)Instantiate(countdownPrefab);
		countdown = countdownObject.GetComponent<CountdownController>();



		// With groupSize at 0, the spawn gate in GenerateSurvivalZombies is open from the first
		// frame.
		groupSize = 0;

	}

	void Update ()
	{
		// While the end screen shows, it gets the whole update except the zombie and splatter
		// updates at the bottom, which run in every branch.
		if(endScreenActive){
			endScreenManager.PrivateUpdate();
		}else{
			scoreText.Text = currentScore.ToString();
			lifeText.Text = currentLife.ToString();


			// Clamps the blood level so the HUD bar cannot move past its maximum position.
			if(currentBloodLevel >= maxBloodLevel){
				currentBloodLevel = maxBloodLevel;
			}

 			 
			// Once endGame is set, EndGame runs every frame until it clears the flag itself.
			if(endGame){
				Debug.Log("endgame is true");
				EndGame();
			}

			//Fallback screen 
			if(slideFallbackScreenOff){
				// After the map reset sets slideFallbackScreenOff, the fallback screen moves down
				// at 5000 units per second; on passing fallbackOffscreenPos it snaps there and the
				// slide stops.
				if(survivalFadeIn.transform.localPosition.y > fallbackOffscreenPos.y){
					survivalFadeIn.transform.Translate((fallbackOffscreenPos - fallbackScreenPos).normalized*5000.0f*Time.deltaTime);
					if(survivalFadeIn.transform.localPosition.y < fallbackOffscreenPos.y){
						survivalFadeIn.transform.localPosition = fallbackOffscreenPos;
						slideFallbackScreenOff = false;
					}
				}
			}
			
			// Everything below is skipped while paused, so timers, spawning and the life check all
			// freeze.
			if(!isPaused){
				//Fade in 
				if(!isHidingTutorials){
					// Each image moves toward its offscreen position at a fixed speed, and the
					// checks below snap any image that reaches or passes that position on x.
					tutorialImage1.transform.Translate((tutorial1OffscreenPos - tutorialImage1.transform.localPosition).normalized*6000.0f*Time.deltaTime);
					tutorialImage2.transform.Translate((tutorial2OffscreenPos - tutorialImage2.transform.localPosition).normalized*6000.0f*Time.deltaTime);
					screenDarkener.transform.Translate((screenDarkenerOffscreenPos - screenDarkener.transform.localPosition).normalized*8000.0f*Time.deltaTime);

					if(tutorialImage1.transform.localPosition.x >= tutorial1OffscreenPos.x){
						tutorialImage1.transform.localPosition = tutorial1OffscreenPos;
					}
					if(tutorialImage2.transform.localPosition.x >= tutorial2OffscreenPos.x){
						tutorialImage2.transform.localPosition = tutorial2OffscreenPos;
					}
					if(screenDarkener.transform.localPosition.x >= screenDarkenerOffscreenPos.x){
						screenDarkener.transform.localPosition = screenDarkenerOffscreenPos;
					}

					// isHidingTutorials is set only when all three have arrived; that stops this
					// block until EndGame clears the flag.
					if(tutorialImage1.transform.localPosition.x >= tutorial1OffscreenPos.x){
						if(tutorialImage2.transform.localPosition.x >= tutorial2OffscreenPos.x){
							if(screenDarkener.transform.localPosition.x >= screenDarkenerOffscreenPos.x){
								isHidingTutorials = true;
							}
						}
					}
				}
				//Fade in 


				//Roadblock Objects
				if(mapType == 0){
					//Generate Foreground Roadblock Objects
					if(currentForegroundTime <= 0.0f){
						GenerateForegroundObject();
						// The next object is due after foregroundTime plus a random -0.8 to 0.5
						// seconds, so with foregroundTime 3 the gap is 2.2 to 3.5 seconds.
						currentForegroundTime = foregroundTime + Random.Range(-0.8f, 0.5f);
					}else{
						currentForegroundTime -= Time.deltaTime;
					}
					
					//Update Foreground roadblock objects
					int i=0;
					// Objects that have deactivated themselves go back to the available pool. i
					// advances only when nothing is removed, so the element that shifts into slot
					// i is not skipped.
					while(i < activeForegroundObjects.Count){
						if(activeForegroundObjects[i].gameObject.active == true){
							activeForegroundObjects[i].PrivateUpdate();
							i++;
						}else{
							availableForegroundObjects.Add(activeForegroundObjects[i]);
							activeForegroundObjects.RemoveAt(i);
						}
					}
					
					i=0;
					// Same recycling for the second foreground list.
					while(i < activeForegroundObjects2.Count){
						if(activeForegroundObjects2[i].gameObject.active == true){
							activeForegroundObjects2[i].PrivateUpdate();
							i++;
						}else{
							availableForegroundObjects2.Add(activeForegroundObjects2[i]);
							activeForegroundObjects2.RemoveAt(i);
						}
					}

				}


				
				//Zombie Growl
				currentPlaySoundTime -= Time.deltaTime;
				if(currentPlaySoundTime <= 0.0f){
					PlayRandomZombieSound();
					currentPlaySoundTime = playSoundTimer;
				}


				//COLOUR CHANGES////
					if(!lifeTextSizeChanged && currentLife <= 10){
						lifeTextSizeChanged = true;
						lifeText.SetCharacterSize(80.0f);
						lifeText.SetColor(red);
						lifeText.transform.localPosition = lifeTextRedPosition;
					}


				//COLOUR CHANGES////


				if(gameType == 1){
					// The timer counts down and shows whole seconds, truncated toward zero, so 9.7
					// displays as 9.
					currentTime -= Time.deltaTime;
					timeText.Text = ((int)currentTime).ToString();


					//COLOUR CHANGES////
						if(!timeTextSizeChanged && currentTime <= 10){
							timeTextSizeChanged = true;
							timeText.SetCharacterSize(80.0f);
							timeText.SetColor(red);
							timeText.transform.position = timeTextRedPosition;
						}
					

						// A Freakout run that ends with life still at the starting life counts
						// as taking no damage.
						if(currentTime <= 0){
							if(currentLife == Manager.Instance().life){
								Manager.Instance().UnlockFreakoutWithoutDamage();
							}
							// Which 90-seconds unlock is granted depends on the map the run ended
							// on.
							if(mapType == 0){
								Manager.Instance().Unlock90SecondsOutside();
							}
							else if(mapType == 1){
								Manager.Instance().Unlock90SecondsInside();
							}
							// Setting timeUp to true before ending makes EndGame pass true to
							// SetEndCondition.
							SaveGame();
							timeUp = true;
							// The endGame guard limits the pause and fade setup to the first frame
							// the time is up.
							if(!endGame){
								endGame = true;
								PauseGame();
								fadeInScreen.Hide(false);
								fadeInScreen.SetColor(new Color(129,129,129,0));
							}
						}
						
					//COLOUR CHANGES////
				}else{
					// In gameType 0 this counts seconds; at 180 it sets
					// threeMinutesWithoutSpecial, which EndGame turns into an unlock.
					survivalWithoutSpecialTimer += Time.deltaTime;
					if(survivalWithoutSpecialTimer >= 180.0f){
						threeMinutesWithoutSpecial = true;
					}
				}


				// Running out of life sets timeUp to false. Survival on mapType 0 shows
				// survivalFadeIn, which EndGame slides in before resetting onto the inside map;
				// every other case uses fadeInScreen and ends at the end screen.
				if(currentLife <= 0){
					SaveGame();
					timeUp = false;
					if(gameType == 0 && mapType == 0){
						if(!endGame){
							endGame = true;
							PauseGame();
							
							survivalFadeIn.Hide(false);
						}
					}else{

						if(!endGame){
							endGame = true;
							PauseGame();
							fadeInScreen.Hide(false);
							fadeInScreen.SetColor(new Color(129,129,129,0));
						}
					}
				}

				
				
				// The bar's x is its start x plus currentBloodLevel, so a start x of -300 with
				// level 120 gives -180; UpdateHUD compares this x with each weapon's activation
				// position.
				float newBloodX = bloodLevelStartPos.x + currentBloodLevel;
				bloodTransform.localPosition = new Vector3(newBloodX, bloodTransform.localPosition.y, bloodTransform.localPosition.z);
				// UpdateHUD is started as a new coroutine on each unpaused frame.
				StartCoroutine(UpdateHUD());
				
				// gameType 0 uses the timed survival waves, and any other value uses the Last
				// Stand spawner.
				if(gameType == 0){
					GenerateSurvivalZombies();
				}else{
					GenerateLastStandZombies();
				}
			}

		}
		
		// These run every frame, whether paused, ending or on the end screen.
		UpdateAllZombies();
		UpdateSplattersAndCombos();


	}
	
	
	


	/// <summary>
	/// Each pack member is a single fast zombie.
	/// </summary>
	void GeneratePack()
	{
		GenerateFastZombie();
	}
	
	/// <summary>
	/// Each time zombieCountdown reaches zero it picks one of three group types at random and then
	/// waits 0.2 to 0.5 seconds. Every 30 seconds of gameTime it howls and sends a pack, and every
	/// 5 seconds it may add one doggy zombie.
	/// </summary>
	void GenerateLastStandZombies()
	{
		gameTime += Time.deltaTime;
		
		if(zombieCountdown > 0.0f){
			zombieCountdown -= Time.deltaTime;
		}
		
		if(zombieCountdown <= 0.0f){
			// The int form of Random.Range excludes its upper bound, so rand is 0, 1 or 2.
			int rand = Random.Range(0, 3);
			switch(rand){
				case 0:
				GenerateGroupOneZombies(3, 6);
				zombieCountdown = Random.Range(0.2f, 0.5f);
				break;
				case 1:
				GenerateGroupTwoZombies(3, 6);
				zombieCountdown = Random.Range(0.2f, 0.5f);
				break;
				case 2:
				// GenerateFatZombies draws from 1 up to the maximum, so this spawns 1 to 4 fat
				// zombies.
				GenerateFatZombies(0, 4);
				zombieCountdown = Random.Range(0.2f, 0.5f);
				break;
			}
		}
		
		
		// The howl window is the first 0.1 seconds of every 30 seconds of gameTime, for example
		// 60.00 to 60.10. Its first frame plays the howl and draws 4 to 8 pack zombies, and each
		// frame in the window spawns one. At 60 frames per second the window lasts about 6 frames,
		// so a pack of 8 is cut short. Leaving the window clears both flags for the next howl.
		float eerieTracker = gameTime % 30.0f;
		if(eerieTracker >= 0.0f && eerieTracker < 0.1f && gameTime > 1.0f){
			if(!howlPlayed){
				howlSound.Play();
				howlPlayed = true;
				generatingPack = true;
				currentPackSize = 0;
				maxPackSize = Random.Range(4, 9);
				SetPackSize(maxPackSize);
			}
			if(generatingPack && currentPackSize < maxPackSize){
				currentPackSize++;
				GeneratePack();
			}
			
		}else{
			generatingPack = false;
			howlPlayed = false;
		}
		
		float doggyTracker = gameTime % 5.0f;
		// The doggy window is 0.1 seconds every 5 seconds. Each frame in it flips a coin until one
		// doggy is made, and only while currentDoggyCount is below maxLastStandDoggies.
		if(doggyTracker >= 0.0f && doggyTracker < 0.1f && gameTime > 1.0f && currentDoggyCount < maxLastStandDoggies){
			int doggyRand = Random.Range(0, 2);
			if(doggyRand == 0 && !doggyMade){
				GenerateDoggyZombie();
				doggyMade = true;
			}
		}else{
			doggyMade = false;
		}
	}
	
	void GenerateSurvivalZombies(){
		
		gameTime += Time.deltaTime;

		if(zombieCountdown > 0.0f){
			zombieCountdown -= Time.deltaTime;
		}


		// Waves spawn only while groupSize is 0, or after 180 seconds while it is below 25.
		if(groupSize == 0 || (gameTime > 180.0f && groupSize < 25)){
			if(allowZombieGen){
				//Generic
				if(gameTime > 0.0f && gameTime < 2.0f && zombieCountdown <= 0.0f){
					zombieCountdown = 0.3f;
					GenerateGenericZombie();
				}
				if(gameTime > 2.0f && gameTime < 10.0f && zombieCountdown <= 0.0f){
					zombieCountdown = Random.Range(0.3f, 0.5f);
					GenerateGenericZombiesOnly();
				}
				
				//Standard (3-5)
				if(gameTime > 10.0f && gameTime < 30.0f && zombieCountdown <= 0.0f){
					zombieCountdown = Random.Range(0.3f, 0.5f);
					GenerateGroupOneZombies(3, 5);
				}
				
				//Fast and Standard (5-9)
				if(gameTime > 30.0f && gameTime < 60.0f && zombieCountdown <= 0.0f){
					zombieCountdown = Random.Range(0.3f, 0.5f);
					int rand = Random.Range(0, 2);
					if(rand == 0){
						GenerateGroupOneZombies(5, 9);
					}else{
						GenerateGroupTwoZombies(5, 9);
					}
				}
				
				//Chaos with fat (1-4)
				if(gameTime > 60.0f && gameTime < 90.0f && !pauseZombieGeneration && zombieCountdown <= 0.0f){
					zombieCountdown = Random.Range(0.3f, 0.4f);
					int rand = Random.Range(0, 3);
					switch(rand){
						case 0:
						GenerateFatZombies(1, 4);
						break;
						case 1:
						GenerateGroupOneZombies(5, 15);
						break;
						case 2:
						GenerateGroupTwoZombies(5, 15);
						break;
					}
				}
				
				//Chaos with fat (10-20)
				if(gameTime > 90.0f && !pauseZombieGeneration && zombieCountdown <= 0.0f){
					zombieCountdown = Random.Range(0.1f, 0.2f);
					int rand = Random.Range(0, 3);
					switch(rand){
						case 0:
						GenerateFatZombies(1, 4);
						break;
						case 1:
						GenerateGroupOneZombies(10, 20);
						break;
						case 2:
						GenerateGroupTwoZombies(10, 20);
						break;
					}
				}
				
			}
		}
		
		
		
		
		
		
		
		
		// Same 30-second howl and pack logic as in GenerateLastStandZombies.
		float eerieTracker = gameTime % 30.0f;
		if(eerieTracker >= 0.0f && eerieTracker < 0.1f && gameTime > 1.0f){
			if(!howlPlayed){
				howlSound.Play();
				howlPlayed = true;
				generatingPack = true;
				currentPackSize = 0;
				maxPackSize = Random.Range(4, 9);
				SetPackSize(maxPackSize);
			}
			if(generatingPack && currentPackSize < maxPackSize){
				currentPackSize++;
				GeneratePack();
			}
			
		}else{
			generatingPack = false;
			howlPlayed = false;
		}
		
		// Dogs come only while doCreateDogs is set and after 10 seconds of gameTime, with no count
		// cap in this method.
		if(doCreateDogs){
			float doggyTracker = gameTime % 5.0f;
			if(doggyTracker >= 0.0f && doggyTracker < 0.1f && gameTime > 10.0f){
				int doggyRand = Random.Range(0, 2);
				if(doggyRand == 0 && !doggyMade){
					GenerateDoggyZombie();
					doggyMade = true;
				}
			}else{
				doggyMade = false;
			}
		}
		
		if(mapType == 0){
			
			// On mapType 0, the first 0.1 seconds of each minute arms a granny spawn and clears
			// grannyMade.
			float grannyTracker = gameTime % 60.0f;
			if(grannyTracker >= 0.0f && grannyTracker < 0.1f && gameTime > 1.0f){
				doCreateGranny = true;
				grannyMade = false;
			}
		}
		
		// While armed, each frame counts currentGrannyGenTime down and has a 1 in 100 chance to
		// spawn. If the timer runs out first, the granny is spawned anyway, so one arrives within
		// grannyGenerationTimer seconds of arming. Either way, arming is cleared and the timer
		// refilled.
		if(doCreateGranny){
			if(currentGrannyGenTime > 0.0f){
				currentGrannyGenTime -= Time.deltaTime;
				int grannyRand = Random.Range(0, 100);
				if(grannyRand == 0 && !grannyMade){
					GenerateGrannyZombie();
					grannyMade = true;
					doCreateGranny = false;
					currentGrannyGenTime = grannyGenerationTimer;
				}
			}else{
				if(!grannyMade){
					GenerateGrannyZombie();
				}
				doCreateGranny = false;
				currentGrannyGenTime = grannyGenerationTimer;
			}
		}




	}
	
	/// <summary>
	/// Spawns 2 or 3 generic zombies, because the int upper bound is excluded.
	/// </summary>
	void GenerateGenericZombiesOnly(){
		int totalZombies = Random.Range(2, 4);
		
		for(int i=0; i < totalZombies; i++){
			GenerateGenericZombie();
		}
	}
	
	
	/// <summary>
	/// maxZombies+1 makes the upper bound inclusive, so (3, 5) gives 3, 4 or 5 tries. Each try
	/// flips a coin between a generic and a bimbo zombie and is skipped once groupSize reaches 30,
	/// so fewer may appear.
	/// </summary>
	void GenerateGroupOneZombies(int minZombies, int maxZombies){
		int totalZombies = Random.Range(minZombies, maxZombies+1);
		
		for(int i=0; i < totalZombies; i++){
			int rand = Random.Range(0, 2);
			if(rand == 0){
				if(groupSize < 30){
					GenerateGenericZombie();
				}
			}else{
				if(groupSize < 30){
					GenerateBimboZombie();
				}
			}
		}
	}
	
	/// <summary>
	/// Same as group one, but each try is a punk or a student zombie.
	/// </summary>
	void GenerateGroupTwoZombies(int minZombies, int maxZombies){
		int totalZombies = Random.Range(minZombies, maxZombies+1);
		
		for(int i=0; i < totalZombies; i++){
			int rand = Random.Range(0, 2);
			if(rand == 0){
				if(groupSize < 30){
					GeneratePunkZombie();
				}
			}else{
				if(groupSize < 30){
					GenerateStudentZombie();
				}
			}
		}
	}



	
	/// <summary>
	/// Draws between 1 and maxZombies tries, so (1, 4) gives 1 to 4. Each try is skipped once
	/// groupSize reaches 30.
	/// </summary>
	void GenerateFatZombies(int minZombies, int maxZombies){
		int totalZombies = Random.Range(1, maxZombies+1);
		
		for(int i=0; i < totalZombies; i++){
			if(groupSize < 30){
				GenerateFatZombie();
			}
		}
	}
	
	
	/// <summary>
	/// Runs every frame while endGame is set. It reports to endGameZombieController whether time
	/// ran out, clears gnomes and doggies, and then does one of two things. While
	/// currentEndGameTime lasts, it counts it down and clears zombies. After that, or straight away
	/// in survival outside, it fades in and then either resets onto the inside map or pans to the
	/// end screen.
	/// </summary>
	void EndGame(){


		endGameZombieController.SetEndCondition(timeUp);


		trail.DeactivateAllGnomes();


		for(int i = 0; i < doggyZombieActiveList.Count; i++){
			doggyZombieActiveList[i].ResetDoggy();
		}
		
		// Survival on mapType 0 skips the currentEndGameTime delay.
		if(currentEndGameTime <= 0.0f || (mapType == 0 && gameType == 0)){
			
				// currentFadeInTimer runs from fadeInTime down to -1.5, and alpha is 1 minus timer
				// divided by fadeInTime. With fadeInTime 2.5, a timer of 1.25 gives 0.5, and the
				// alpha keeps rising past 1 once the timer goes negative.
				if(currentFadeInTimer > -1.5f){
					currentFadeInTimer -= Time.deltaTime;
					float fadeAlpha = 1.0f - currentFadeInTimer/fadeInTime;
					Color newColour = new Color(129.0f,255.0f,255.0f,fadeAlpha);

					if(gameType == 1 || mapType == 1){
						fadeInScreen.SetColor(newColour);
					}else{
						// In survival outside, the fallback screen slides up instead. When it
						// passes fallbackScreenPos it snaps there and the timer jumps to -0.2,
						// which leaves 1.3 seconds before the reset branch runs.
						survivalFadeIn.transform.Translate((fallbackScreenPos - survivalFadeIn.transform.localPosition).normalized*5000.0f*Time.deltaTime);
						if(survivalFadeIn.transform.localPosition.y > fallbackScreenPos.y){
							survivalFadeIn.transform.localPosition = fallbackScreenPos;
							currentFadeInTimer = -0.2f;
						}
					}
				}else{

					// Survival outside does not end here: play goes on from the inside map with
					// life refilled.
					if(gameType == 0 && mapType == 0){
						PauseGame();
						
						//perform goofy map reset here
						allowZombieGen = true;
						
						timeTextSizeChanged = false;
						timeText.SetCharacterSize(48.0f);
						timeText.SetColor(normalColour);
						timeText.transform.position = timeTextPosition;
						
						lifeTextSizeChanged = false;
						lifeText.SetCharacterSize(48.0f);
						lifeText.SetColor(normalColour);
						lifeText.transform.localPosition = lifeTextPosition;

						isHidingTutorials = false;
						tutorialImage1.transform.localPosition = tutorial1ScreenPos;
						tutorialImage2.transform.localPosition = tutorial2ScreenPos;
						screenDarkener.transform.localPosition = screenDarkenerScreenPos;
						
						//Switch camera
						
						BackgroundCamera.gameObject.active = false;
						// Switches from the outside background camera to the inside one.
						BackgroundCamera.gameObject.SetActiveRecursively(false);
						
						
						InsideBackgroundCamera.gameObject.active = true;
						InsideBackgroundCamera.gameObject.SetActiveRecursively(true);

						//Move camera to origin
						InsideBackgroundCamera.transform.position = new Vector3(0.0f, 0.0f, 0.0f);
						
						


						// Tells Update to slide the fallback screen back off now that the reset is
						// done.
						slideFallbackScreenOff = true;

						
						endGame = false;
						
						// With mapType at 1, the next loss of life takes the end-screen branch,
						// and Update stops handling foreground objects.
						mapType = 1;
						Manager.Instance().SetMapType(mapType);
						
						currentLife = Manager.Instance().life;
						
						// The game stays paused while the countdown started below is shown.
						isPaused = true;
						Manager.Instance().gamePaused = true;
						
						
						

						
						
						maxLastStandDoggies = 1;
						currentDoggyCount = 0;
						
						endGame = false;
						
						grannyMade = false;
						doggyMade = false;
						
						
						fadeInTime = 2.5f;
						currentFadeInTimer = fadeInTime;


						// gameTime jumps to 150, so spawning resumes in the post-90-second phase
						// and passes the 180-second mark 30 seconds later, where the groupSize
						// gate relaxes.
						gameTime = 150.0f;
						zombieCountdown = Random.Range(0.8f, 0.2f);
						
						comboCount = 0;
						comboActive = false;
						bloodZombieCount = 0;
						comboPointsTotal = 0;
						
						pauseZombieGenerationTime = 4.0f;
						currentPauseZombieGenerationTime = pauseZombieGenerationTime;
						pauseZombieGeneration = false;
						
						grannyGenerationTimer = 30.0f;
						currentGrannyGenTime = grannyGenerationTimer;
						doCreateGranny = false;

						if(gameType == 1){
							currentTime = 90.0f;
							timeText.Text = currentTime.ToString();
						}else{
							timeText.Hide(true);
						}
						
						defenceScript = bed;
						
						// The gun and nuke are hidden for the inside map, and the end-screen
						// branch shows them again.
						gunButton.Hide(true);
						nukeButton.Hide(true);
						SetWeapon(1);
						macheteActive = true;
						
						// Each active zombie is moved to x -750 and killed with KillZombie(5,
						// true).
						int i=0;
						while(i < activeZombies.Count){
							activeZombies[i].transform.position = new Vector3(-750.0f, 0.0f, 0.0f);
							activeZombies[i].KillZombie(5, true);
							i++;
						}
						
						// Foreground objects are hidden and returned to their pools; removing
						// index 0 on each pass empties the list.
						while(activeForegroundObjects.Count != 0){
							activeForegroundObjects[0].gameObject.transform.position = new Vector3(-1000.0f, 0.0f, 0.0f);
							activeForegroundObjects[0].gameObject.active = false;
							
							availableForegroundObjects.Add(activeForegroundObjects[0]);
							activeForegroundObjects.RemoveAt(0);
						}
						
						while(activeForegroundObjects2.Count != 0){
							activeForegroundObjects2[0].gameObject.transform.position = new Vector3(-1000.0f, 0.0f, 0.0f);
							activeForegroundObjects2[0].gameObject.active = false;
							
							availableForegroundObjects2.Add(activeForegroundObjects2[0]);
							activeForegroundObjects2.RemoveAt(0);
						}
						
						grannyZombie.Reset();
						bossWarning.Stop();
						countdown.StartCountdown();
						countdown.Activate();
						
					}else{




						// The run ends here. Each frame pans the camera right at 3000 units per
						// second while the end-game overlays and the HUD move left, until the
						// camera reaches x 877.
						PauseGame();
						
						mainCamera.transform.Translate(Vector3.right*3000.0f*Time.deltaTime);
						endGameZombieController.gameObject.transform.Translate(Vector3.left*3000.0f*Time.deltaTime);
						screenDarkener.gameObject.transform.Translate(Vector3.left*3000.0f*Time.deltaTime);
						fadeInScreen.gameObject.transform.Translate(Vector3.left*3000.0f*Time.deltaTime);
						

						HUD.transform.Translate(Vector3.left*4000.0f*Time.deltaTime);
						
						if(mainCamera.transform.position.x >= 877.0f){
							mainCamera.transform.position = new Vector3(877.0f, 0.0f, -500.0f);
							
							// Stats and unlocks are written only on the frame the camera arrives,
							// because the frames after it go to the end screen.
							Manager.Instance().score = currentScore;
							Manager.Instance().AddToTotalZombieKills(currentZombieKills);
							Manager.Instance().AddToStudentsKilled(currentTraineeKills);
							Manager.Instance().AddToGranniesKilled(currentGrannyKills);
							Manager.Instance().AddToCatsKilled(currentCatKills);
							Manager.Instance().SetCurrentFatKills(currentFatKills);
							Manager.Instance().SetCurrentDoggyKills(currentDoggyKills);
							
							if(threeMinutesWithoutSpecial){
								Manager.Instance().UnlockSurvivalFor3Minutes();
							}
							if(gnomeKills >= 100)
								Manager.Instance().UnlockKill100WithGnome();
							if(gunKills >= 100)
								Manager.Instance().UnlockKill100WithGun();
							if(mowerKills >= 200)
								Manager.Instance().UnlockKill200WithMower();
							if(gasKills >= 100)
								Manager.Instance().UnlockKill100WithGas();
							
							if(gameType == 0){
								Manager.Instance().AddToSurvivalGamesPlayed();
							}else{
								Manager.Instance().AddToFreakoutGamesPlayed();
							}
							
							
							
							//Do map reset at this point
							
							allowZombieGen = true;
							// Resets the HUD text state so a later run starts with the normal
							// size, colour and position.
							currentFadeInTimer = fadeInTime;
							timeTextSizeChanged = false;
							timeText.SetCharacterSize(48.0f);
							timeText.SetColor(normalColour);
							timeText.transform.position = timeTextPosition;
							
							lifeTextSizeChanged = false;
							lifeText.SetCharacterSize(48.0f);
							lifeText.SetColor(normalColour);
							lifeText.transform.localPosition = lifeTextPosition;
							
							// Saves only after all the stats and unlocks above are recorded.
							Manager.Instance().Save();
							
							gunButton.Hide(false);
							nukeButton.Hide(false);
							
							
							
							HUDCamera.gameObject.active = false;
							
							// Puts the overlays and the HUD back at fixed local positions, undoing
							// the pan.
							endGameZombieController.gameObject.transform.localPosition = new Vector3(-136.9973f, -631.0509f, 3.0f);
							screenDarkener.gameObject.transform.localPosition = new Vector3(1324.603f, 0.0f, 3.1f);
							fadeInScreen.gameObject.transform.localPosition = new Vector3(-1240.0f, 1045.749f, 51.84842f);
							HUD.transform.localPosition = new Vector3(-108.0331f, -280.0103f, 10.0f);
							
							BackgroundCamera.gameObject.active = false;
							BackgroundCamera.gameObject.SetActiveRecursively(false);
							
							
							InsideBackgroundCamera.gameObject.active = false;
							InsideBackgroundCamera.gameObject.SetActiveRecursively(false);
							

							// Clearing endGame and setting endScreenActive hands Update over to
							// endScreenManager.
							endGame = false;
							
							endScreenManager.SetUp();
							endScreenActive = true;
							
						}
			
						
					}



					
				}
			
			
		}else{
			// During the delay, endGameZombieController animates and every active zombie is
			// cleared on each frame.
			currentEndGameTime -= Time.deltaTime;
			
			endGameZombieController.PrivateUpdate();
			
			int i=0;
			while(i < activeZombies.Count){
				activeZombies[i].transform.position = new Vector3(-750.0f, 0.0f, 0.0f);
				activeZombies[i].KillZombie(5, true);
				i++;
			}
		}
		
	}
	
	/// <summary>
	/// Sets the weapon buttons from the blood bar's x. When a button's activation position is
	/// passed, the button is enabled once, as tracked by its StateChanged flag. When the bar falls
	/// below it, the weapon is switched off and the flag cleared, so the button can be enabled
	/// again. The machete turns active whenever no other weapon is.
	/// </summary>
	IEnumerator UpdateHUD()
	{
		
		if(!gnomeActive && !gunActive && !mowerActive && !nukeActive){
			macheteActive = true;
		}
		if(!macheteActive){
			macheteButton.SetToggleState("Available");
		}else{
			if(!macheteStateChanged){
				macheteStateChanged = true;
				macheteButton.SetToggleState("Active");
				trail.EnableTrail();
			}
		}
		
		if(bloodTransform.localPosition.x > gnomeActivationPos.x){
			if(!gnomeActive){
				if(!gnomeStateChanged){
					gnomeStateChanged = true;
					gnomeButton.SetToggleState(0);
					gnomeButton.controlIsEnabled = true;
				}
				// When the gnome is available but not active, the coroutine pauses here and checks
				// the gun, mower and nuke one frame later.
				yield return null;
			}
		}else{
			gnomeButton.controlIsEnabled = false;
			gnomeActive = false;
			macheteActive = true;
			gnomeStateChanged = false;
		}

		
		if(bloodTransform.localPosition.x > gunActivationPos.x){
			if(!gunActive){
				if(!gunStateChanged){
					gunStateChanged = true;
					gunButton.SetToggleState("Available");
					gunButton.controlIsEnabled = true;
				}
			}
		}else{
			gunButton.controlIsEnabled = false;
			gunActive = false;
			gunStateChanged = false;
		}

		
		if(bloodTransform.localPosition.x > mowerActivationPos.x){
			if(!mowerActive){
				if(!mowerStateChanged){
					mowerStateChanged = true;
					mowerButton.SetToggleState("Available");
					mowerButton.controlIsEnabled = true;
				}
			}
		}else{
			// Falling below the mower position also destroys the mower through the trail.
			trail.DestroyMower();
			mowerButton.controlIsEnabled = false;
			mowerActive = false;
			mowerStateChanged = false;
		}
		
		if(bloodTransform.localPosition.x > nukeActivationPos.x){
			if(!nukeActive){
				if(!nukeStateChanged){
					nukeStateChanged = true;
					nukeButton.SetToggleState("Available");
					nukeButton.controlIsEnabled = true;
				}
			}
		}else{
			nukeButton.controlIsEnabled = false;
			nukeActive = false;
			nukeStateChanged = false;
		}
	}
	
	/// <summary>
	/// Skips the wait. A zero end time sends EndGame to the fade branch, and -1.5 takes it straight
	/// past the fade to the reset or the pan.
	/// </summary>
	public void PressedQuickEnd(){
		currentFadeInTimer = -1.5f;
		currentEndGameTime = 0.0f;
	}
}
