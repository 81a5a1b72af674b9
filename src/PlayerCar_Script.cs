/*
 * Drives a player car through a timed level. Update reads touches on two on-screen GUITexture
 * buttons to set front-wheel motor and brake torque, follows either a drawn steering wheel or
 * device tilt, and finishes by calling SteerCar to turn the front WheelColliders. OnGUI draws the
 * HUD and the pause, game-over and win panels, and it computes the countdown that ends the level
 * at zero. Trigger and collision coroutines add coins, count hits against five chances and mark a
 * win. The flags isPause, gameOver and gameWin gate input in Update and choose the panel in OnGUI,
 * while Time.timeScale 0 freezes physics behind a panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;



[Serializable]
public class PlayerCar_Script : MonoBehaviour {
		
//// Ads 
	 [NonSerialized] public static string InterUnit_Id = "YOUR_INTERSTITIAL_AD_UNIT_ID";
	 
	/// <summary>
	/// Static plugin handle created in Awake; OnGUI asks it whether an interstitial is loaded and
	/// tells it to display one.
	/// </summary>
	[NonSerialized] private static AndroidJavaObject jo;
	
	 [NonSerialized] private static int iTime;
	
	/// <summary>
	/// Each of these three flags lets its panel (pause, game over, level complete) show at most one
	/// interstitial per scene load.
	/// </summary>
	private bool ispauseads=true;
	
	private bool isgameoverads = true;
	
	private bool isgamecompleteads=true;
	
////////
	public WheelCollider FrontLeftWheel;
	
	public WheelCollider FrontRightWheel;
	
	/// <summary>
	/// Indexed by CurrentGear every frame: a ratio multiplies wheel rpm into EngineRPM and divides
	/// EngineTorque into motor torque, so a higher ratio gives more rpm and less torque.
	/// </summary>
	public float[] GearRatio;
	
	private int CurrentGear;
	
	/// <summary>
	/// Rigidbody speed truncated to an int; the HUD shows it doubled with a Km/h label.
	/// </summary>
	private int CurrentSpeed;
	
	/// <summary>
	/// With the two rpm bounds below, this feeds the torque sent on touch, the gear choice in
	/// ShiftGears and the engine pitch.
	/// </summary>
	private float EngineTorque = 80f;
	
	private float MaxEngineRPM = 1000f;
	
	private float MinEngineRPM = 100f;
	
	private float EngineRPM;
	
	/// <summary>
	/// Cleared the first time a game-over or win panel draws, so the win branch adds coins to the
	/// saved total only once per scene.
	/// </summary>
	private bool UpdateFoodItem = true;
	
	private bool foodActive = true;
	
	private AudioClip EngineStart;
	
	private AudioClip picksound;
	
	private AudioClip cardemagesound;
	
	private AudioClip TimeAlart;
	
	public GUITexture race;
	
	private Texture raceTexture;
	
	public GUITexture brake;
	
	private Texture BrakeTexture;
	
	/// <summary>
	/// Set from the build index in Start; any index other than 1 to 6 leaves it at 0.
	/// </summary>
	private float countDownSeconds;
	
	private float displayMinutes = 0;
		
	private float displaySeconds = 0;
		
	private float guiTime;
	      
	private float startTime; 
		
	private float restSeconds;
		
	private float roundedRestSeconds;
	
	private float roundedRestSecond;
	
	
	
	 
	/// <summary>
	/// Last Time.time seen while play was running; OnGUI measures elapsed time from it after a game
	/// over.
	/// </summary>
	private float lastPlayTime= 0;
	
	/// <summary>
	/// PauseStrt marks when a pause began; PauseTotal sums the paused spans and is added back to
	/// the remaining time.
	/// </summary>
	private float PauseStrt=0;
	
	private float PauseTotal=0;
	
	
	
	
    public GUISkin mySkin;
	
	private bool isPause=false;
	
	private bool gameOver=false;
	
	private bool gameWin=false;
	
	/// <summary>
	/// Nonzero once a timer or damage game over has happened, which switches guiTime to count from
	/// lastPlayTime.
	/// </summary>
	private int gameOverCounter=0;
	
	public int coins=0;
	
	private int  IceCream = 0;
	
	private int  Donut = 0;
	
	/// <summary>
	/// Hits the car can still take; it starts at 5 to match the "5" lives texture loaded in Start.
	/// </summary>
	private int chance = 5;
	
	private Texture2D wheelTexture;
	
	private Vector2 deltaPivot = Vector2.zero;
	
	/// <summary>
	/// Degrees per second at which a released steering wheel turns back toward 0.
	/// </summary>
	private float wheelFreeSpeed = 520f;
	
	private Rect rect = new Rect(10f, 10f, 200f, 200f);
	
	/// <summary>
	/// Steering wheel rotation in degrees, positive counter-clockwise on screen, clamped to ±270 in
	/// Update.
	/// </summary>
	private float wheelAngle;
	
	private bool wheelBeingHeld;
	
	private Rect wheelPosition;
	
	private Vector2 wheelCenter;
	
	/// <summary>
	/// Unsigned angle from screen-up to the holding finger on the previous frame; the next frame's
	/// change is measured against it.
	/// </summary>
	private float wheelTempAngle;
	
	/// <summary>
	/// fingerId of the touch that grabbed the wheel, so other fingers on the pedals don't turn it.
	/// </summary>
	private int touchId = -1;
	
	private float wheelRotationAngle;
	
	/// <summary>
	/// Base steer angle in degrees; SteerCar uses one, two or three times this value.
	/// </summary>
	private int Streer=5;
	
	/// <summary>
	/// Time of the last counted obstacle hit, for the 3-second damage cooldown.
	/// </summary>
	private float lastTime;
	
	/// <summary>
	/// Holds the loaded scene's build index, not a scene name.
	/// </summary>
	private int LevelName;
	
	public GameObject WinEffect1;
	
	public GameObject  CarDemage;
	
	public GameObject  BrakeLight;
	
	public Texture2D cointex;
	
	private int car_hit=0;
	
	private int total_score;
	
	/// <summary>
	/// Seconds since the last tick-tock sound, used to space the warning sounds about one second
	/// apart.
	/// </summary>
	double time = 0;
	
	double deltatime = 0;
	
	
	
	
	//////////////////////////Main Funtions ///////////////////////
	
	public virtual void  Awake (){
		startTime = Time.time;
		
		
	 // Creates the plugin object and asks it to load an interstitial for InterUnit_Id.
	 jo = new AndroidJavaObject("com.example.googleplayplugin.playads");//create an object of our Java plugin so we can call methods of that Java file from C# Unity script

	jo.Call("playintads",InterUnit_Id);
	
	// Any value other than "True", including an unset key, pauses the AudioListener and so mutes
	// the game.
	if(PlayerPrefs.GetString("MusicOn") == "True")
		AudioListener.pause = false;
	else
		AudioListener.pause = true;
	
	

	
	
	
        EngineStart = Resources.Load("EngineStart_update") as AudioClip;
	
	audio.PlayOneShot(EngineStart);
	}
	
	public virtual void  Start (){
		// Sets x and y of the centre of mass and keeps the current z.
		rigidbody.centerOfMass = new Vector3(-0.5f, -1.1f, rigidbody.centerOfMass.z);
		LevelName = Application.loadedLevel;
		
		
			// Level length in seconds by build index: 90, 80, 70, 90, 90 and 300 for indices 1 to
			// 6.
			if(LevelName == (1))
			{
			countDownSeconds = 90;	
			}
			else if(LevelName == (2))
			{
			countDownSeconds = 80;	
			}
			else if(LevelName == (3))
			{
			countDownSeconds = 70;	
			}
			else if(LevelName == (4))
			{
			countDownSeconds = 90;	
			}
			else if(LevelName == (5))
			{
			countDownSeconds = 90;	
			}
			
			else if(LevelName == (6))
			{
			countDownSeconds = 300;	
			}
			
			
		
		
		
		
		  // The brake light, win effect and damage effect start hidden and are shown by touches
		  // and the trigger and collision handlers.
		  BrakeLight.SetActive(false);
		  WinEffect1.SetActive(false);
		  CarDemage.SetActive(false);
	
		
	cointex = Resources.Load("coins") as Texture2D;
	
	 race.texture =( Resources.Load("raceOff") as Texture2D);	 
	 // Inset sizes scale with the screen; the height uses Screen.width as well, so the button
	 // keeps its shape across aspect ratios.
	 race.pixelInset = new Rect(Screen.width * 0.85f, Screen.height * 0.1f, Screen.width * 0.13f, Screen.width * 0.18f);
	 
	 
	 brake.texture = (Resources.Load("brakes-off") as Texture2D);	 
	 
	// The brake button sits bottom-left for tilt control and further right for the wheel; any
	// other value leaves its inset unset and no wheel is set up.
	if(PlayerPrefs.GetString("TurnControl") == "accelometer"){	 
	 brake.pixelInset = new Rect(Screen.width * 0.02f, Screen.height * 0.09f, Screen.width * 0.12f, Screen.width * 0.12f);
	 }
	else if(PlayerPrefs.GetString("TurnControl")=="steering")
		{
			brake.pixelInset = new Rect(Screen.width * 0.71f, Screen.height * 0.09f, Screen.width * 0.12f, Screen.width * 0.12f);
		
	  wheelBeingHeld=false;
		// wheelPosition is in GUI coordinates (y grows down), but wheelCenter is in touch
		// coordinates (y grows up), hence the flip: on a 1000 px tall screen, y = 400 and height =
		// 490 give a centre y of 1000 - 400 - 245 = 355.
		wheelPosition = new Rect(Screen.width * 0.01f, Screen.height * 0.4f, Screen.height * 0.49f, Screen.height * 0.49f);
		wheelCenter = new Vector2(wheelPosition.x + wheelPosition.width*0.5f, Screen.height - wheelPosition.y - wheelPosition.height * 0.5f);
		wheelAngle = 0;
		//WheelTexture
		wheelTexture = Resources.Load("steering_wheel") as Texture2D;
		
	
	}
	
	
	 picksound = Resources.Load("coin") as AudioClip;
	 
	 cardemagesound = Resources.Load("Crash") as AudioClip;
	 
	  TimeAlart = Resources.Load("TickTock") as AudioClip;
	 
	 
	  // Style 8 is the lives icon, swapped to "4" down to "0" in OnCollisionEnter as chances drop.
	  mySkin.customStyles[8].normal.background = (Texture2D)Resources.Load("5");
	  
	  // Font size is the shorter screen side divided by the ratio with integer division, e.g. 1080
	  // / 28 = 38 on a 1920x1080 screen.
	  mySkin.customStyles[0].fontSize = GetFontSize(28);
	  mySkin.customStyles[1].fontSize = GetFontSize(28);
	  mySkin.customStyles[7].fontSize = GetFontSize(28);
	  mySkin.customStyles[10].fontSize = GetFontSize(30);
	  
      // Reset at the end of Start so the countdown starts after loading, not from Awake.
      startTime = Time.time;
	  
	  lastTime = Time.time; 

	}
	
	public virtual void  Update (){
		
		time += Time.deltaTime;
		
		// Escape pauses the same way as the on-screen Pause button.
		if (Input.GetKeyDown(KeyCode.Escape)) {
			
			AudioListener.pause=true;
			isPause=true;
			Time.timeScale=0;
			PauseStrt=Time.time;
			
		}
		
		
		if(!isPause && !gameOver && !gameWin){
		lastPlayTime=Time.time;
		}
		
		// Drag grows with speed, e.g. 50 m/s gives drag 0.2, which caps the top speed.
		rigidbody.drag = rigidbody.velocity.magnitude / 250;
		CurrentSpeed = (int)rigidbody.velocity.magnitude;
		// Average of the two front wheels' rpm, scaled by the current gear's ratio.
		EngineRPM = (FrontLeftWheel.rpm + FrontRightWheel.rpm) / 2 * GearRatio[CurrentGear];
		
		
		ShiftGears();
		
		// Pitch runs from 1 upward with rpm and is capped at 2.2: an EngineRPM of 600 gives 1.6.
		audio.pitch = Mathf.Abs(EngineRPM / MaxEngineRPM) + 1.0f;
		if(audio.pitch > 2.2f){
			audio.pitch = 2.2f;
		}
		
		
		
		
		
		// Only touch Began and Ended change the pedals, so torque set on press stays in place
		// until the finger lifts from the same button.
		foreach (Touch touch in Input.touches) {  
   if (touch.phase == TouchPhase.Began && !isPause && !gameOver && !gameWin) {
            if (race.HitTest(touch.position)) {	
						race.texture = (Resources.Load("raceOn") as Texture2D);
						
						FrontLeftWheel.brakeTorque = 0;
			    		FrontRightWheel.brakeTorque = 0;
			    		// Forward torque is EngineTorque divided by the gear ratio, e.g. 80 / 2 =
			    		// 40 at a ratio of 2; brake torque is cleared first so it doesn't fight
			    		// the motor.
			    		FrontLeftWheel.motorTorque = (EngineTorque / GearRatio[CurrentGear])*1;
			    		FrontRightWheel.motorTorque = (EngineTorque / GearRatio[CurrentGear])*1; 
						
			 }
				if (brake.HitTest(touch.position)) {
						brake.texture = (Resources.Load("brakes-on") as Texture2D);
						BrakeLight.SetActive(true);
						
						FrontLeftWheel.brakeTorque = 0;
			    		FrontRightWheel.brakeTorque = 0;
			    		// The brake button drives the wheels backwards at 1.5 times the forward
			    		// torque instead of using brakeTorque, so holding it reverses the car.
			    		FrontLeftWheel.motorTorque = (EngineTorque / GearRatio[CurrentGear])*-1.5f;
			    		FrontRightWheel.motorTorque = (EngineTorque / GearRatio[CurrentGear])*-1.5f; 
		 		}
         }
		 
		 else if (touch.phase == TouchPhase.Ended && !isPause && !gameOver && !gameWin) {
            if (race.HitTest(touch.position)) {
						race.texture = (Resources.Load("raceOff") as Texture2D);
						
						FrontLeftWheel.motorTorque = (EngineTorque / GearRatio[CurrentGear])*0;
			    		FrontRightWheel.motorTorque = (EngineTorque / GearRatio[CurrentGear])*0;
						
						//Set resistance
						FrontLeftWheel.brakeTorque = 120;
						FrontRightWheel.brakeTorque = 120;
						
			}
				if (brake.HitTest(touch.position)) {
						brake.texture = (Resources.Load("brakes-off") as Texture2D);
						BrakeLight.SetActive(false);
						
						FrontLeftWheel.motorTorque = (EngineTorque / GearRatio[CurrentGear])*0;
			    		FrontRightWheel.motorTorque = (EngineTorque / GearRatio[CurrentGear])*0;
						
						FrontLeftWheel.brakeTorque = 120;
						FrontRightWheel.brakeTorque = 120;
						
				}
         }
		  
		  
		 }
		 
		 ///////////////////////////////////
		 
		 if(PlayerPrefs.GetString("TurnControl")=="steering"){
		 if (wheelBeingHeld)
			{
				Vector2 touchPos = Vector2.zero;
				
				for(int i=0;i<Input.touches.Length; i++){
					if(Input.touches[i].fingerId == touchId){
						touchPos = Input.touches[i].position;
						
						if(Input.touches[i].phase == TouchPhase.Ended || Input.touches[i].phase == TouchPhase.Canceled){
							wheelBeingHeld = false;
						}
					}
				}
				
				// Vector2.Angle is unsigned (0 to 180), so the finger's side of the centre decides
				// the sign below.
				float newRotationAngle = Vector2.Angle(Vector2.up, touchPos - wheelCenter);
				
				// Touches within 20 px of the centre are ignored because the angle swings wildly
				// there.
				if(Vector2.Distance(touchPos,wheelCenter) > 20){
				
				// For a finger right of the centre moving from 30° to 40° off up (clockwise),
				// wheelAngle drops by 10; on the left side the same change raises it.
				if(touchPos.x > wheelCenter.x){
					wheelAngle -= (newRotationAngle - wheelTempAngle);
				}else{
					wheelAngle += (newRotationAngle - wheelTempAngle);
				}
				}
				
				//Max angle is 270
				if(wheelAngle > 270){
					wheelAngle = 270;
				}else if(wheelAngle < -270){
					wheelAngle = -270;
				}
				
				wheelTempAngle = newRotationAngle;
			}
			else
			{
				foreach (Touch touch in Input.touches){
					if(touch.phase == TouchPhase.Began && !isPause && !gameOver && !gameWin){
						// Touch y is flipped because wheelPosition is a GUI rectangle with y
						// measured from the top.
						if(wheelPosition.Contains(new Vector2(touch.position.x,Screen.height - touch.position.y))){
							wheelBeingHeld = true;
							// Seeds the reference angle at grab time so the first held frame adds
							// no jump.
							wheelTempAngle = Vector2.Angle(Vector2.up, touch.position - wheelCenter);
							touchId = touch.fingerId;
						}
					}
				}
				
				// The released wheel turns back at 520°/s, about 8.7° per frame at 60 fps; when
				// one step would overshoot, it snaps to 0 and returns from Update, so SteerCar
				// isn't called on that frame.
				if(!Mathf.Approximately(0f, wheelAngle))
				{
					float deltaAngle = wheelFreeSpeed * Time.deltaTime;
					if(Mathf.Abs(deltaAngle) > Mathf.Abs(wheelAngle)){
						wheelAngle = 0;
						return;
					}
					if (wheelAngle > 0)
					{
						wheelAngle -= deltaAngle;
					}
					else //wheelAngle < 0
					{
						wheelAngle += deltaAngle;
					}
				}
			}
		 
		 // Converts the wheel angle to turns with the sign flipped, e.g. 180 gives -0.5 and -90
		 // gives 0.25.
		 if(wheelAngle > 0)
		 {
		 	wheelRotationAngle = -1*((wheelAngle)/360);
		 }
		 else if(wheelAngle < 0)
		 {
		 	wheelRotationAngle = Mathf.Abs(1*((wheelAngle)/360));
		 }
		 else
		 {
		 	wheelRotationAngle = 0 ;
		 }
		 }
		 
		SteerCar();
		 
	}
	
	public virtual void  OnGUI (){
		
		
		
		
		
		
		
		// Button  Pause
		if (GUI.Button(new Rect(Screen.width * 0.83f, Screen.height * 0.01f, Screen.height * 0.25f, Screen.height * 0.083f), "Pause " , mySkin.customStyles[1])){
			AudioListener.pause=true;
			Time.timeScale=0;
			isPause=true;
			PauseStrt=Time.time;
			}
		
		// After a game over, elapsed time is measured from lastPlayTime, the last Time.time seen
		// while play was running.
		if(gameOverCounter == 0){
			// Before any game over, elapsed time counts from startTime.
			guiTime = Time.time - startTime;
		}
		else{
			guiTime = Time.time - lastPlayTime;
		}
		
		
		
		GUI.skin = mySkin ;
		
		GUI.Label(new Rect(Screen.width * 0.01f, Screen.height * 0.01f, Screen.width*0.12f,Screen.height* 0.15f), cointex);
		
		GUI.Label(new Rect(Screen.width * 0.05f, Screen.height * 0.06f, Screen.width*0.1f,Screen.height* 0.01f), "" + coins, mySkin.customStyles[7]);
		
		// Empty label drawn only for style 8's background, which shows the remaining lives.
		GUI.Label(new Rect(Screen.width * 0.83f, Screen.height * 0.09f, Screen.height* 0.25f,Screen.height * 0.083f), "" , mySkin.customStyles[8]);
		
		// Shows the minutes and seconds computed at the end of the previous OnGUI pass.
		GUI.Label(new Rect(Screen.width * 0.83f, Screen.height * 0.17f, Screen.height* 0.25f,Screen.height * 0.083f), System.String.Format ("{0:00}:{1:00}", displayMinutes, displaySeconds), mySkin.customStyles[0]);
		
		
		
		GUI.Label(new Rect(Screen.width * 0.01f, Screen.height * 0.12f, Screen.width*0.1f,Screen.height* 0.083f ), "" + "Level "+ LevelName, mySkin.customStyles[10]);
		
		GUI.Label(new Rect(Screen.width * 0.01f, Screen.height * 0.21f, Screen.width*0.1f,Screen.height* 0.083f ), "" + (CurrentSpeed*2) + " Km/h", mySkin.customStyles[10]);
		
		
		
		
		
		
		
		//Steering Wheel GUI
		if(PlayerPrefs.GetString("TurnControl") == "steering" && !isPause && !gameOver && !gameWin)
		{
				// The GUI matrix is saved and restored so only the wheel texture is rotated, not
				// the panels drawn after it.
				Matrix4x4 matrixBackup = GUI.matrix;
				GUIUtility.RotateAroundPivot(-wheelAngle, wheelPosition.center + deltaPivot);
				GUI.DrawTexture(wheelPosition, wheelTexture);
				GUI.matrix = matrixBackup;
		}
		
		if(isPause){
			////Interstal Ad Show....
			if(jo.Call<bool>("isInterstitialLoaded") && ispauseads ){ ///// we are waiting for a interstitial ad to be loaded then we will display it 
	ispauseads =false;
	jo.Call("displayInterstitial");

	}
			
			GUI.Label(new Rect(Screen.width * 0.1f, Screen.height * 0.1f, Screen.width * 0.8f, Screen.height * 0.8f), "" , mySkin.customStyles[2]); 

			//Play Pause button
	
		if (GUI.Button (new Rect (Screen.width * 0.25f, Screen.height * 0.5f, Screen.height * 0.2f, Screen.height * 0.2f), "", mySkin.customStyles[3])) {
		AudioListener.pause=false;
		isPause=false;
		Time.timeScale=1;
			// Adds this pause's span to PauseTotal before play resumes.
			PauseTotal = (Time.time - PauseStrt) + PauseTotal;
		}
		
		//////Restart pause
		if (GUI.Button (new Rect (Screen.width * 0.45f, Screen.height * 0.5f, Screen.height * 0.2f, Screen.height * 0.2f), "", mySkin.customStyles[4])) {
		 AudioListener.pause=false;
		 	isPause=false;
			Time.timeScale=1;
			Application.LoadLevel(Application.loadedLevel);
			
			
		}
		
	
		
		////////Home pause 
		if (GUI.Button (new Rect (Screen.width * 0.65f, Screen.height * 0.5f, Screen.height * 0.2f, Screen.height * 0.2f), "", mySkin.customStyles[5])) {
		AudioListener.pause=false;
			isPause=false;
			Time.timeScale=1;
			Application.LoadLevel("mainmenu");
		}
			
			}
		
	
		
		//Game Over 
		if(gameOver){
			// A game over overrides a pause so the pause panel isn't drawn on top.
			isPause=false;
			
				////Interstal Ad Show....
			if(jo.Call<bool>("isInterstitialLoaded") && isgameoverads ){ ///// we are waiting for a interstitial ad to be loaded then we will display it 
	isgameoverads =false;
	jo.Call("displayInterstitial");

	}
			
			if(UpdateFoodItem){
				UpdateFoodItem = false;
			}
			
			
			GUI.Label(new Rect(Screen.width * 0.1f, Screen.height * 0.1f, Screen.width * 0.8f, Screen.height * 0.8f), "" , mySkin.customStyles[6]); 
		
		//////Restart pause
		if (GUI.Button (new Rect (Screen.width * 0.30f, Screen.height * 0.5f, Screen.height * 0.2f, Screen.height * 0.2f), "", mySkin.customStyles[4])) {
			gameOver=false;
			Time.timeScale=1;
			Application.LoadLevel(Application.loadedLevel);
			
			
		}
		////////Home pause 
		if (GUI.Button (new Rect (Screen.width * 0.57f, Screen.height * 0.5f, Screen.height * 0.2f, Screen.height * 0.2f), "", mySkin.customStyles[5])) {
			gameOver=false;
			Time.timeScale=1;
			Application.LoadLevel("mainmenu");
		}
			}
		
		
		
		/// Level Win
		if(gameWin){
			isPause=false;
			
				////Interstal Ad Show....
			if(jo.Call<bool>("isInterstitialLoaded") && isgamecompleteads ){ ///// we are waiting for a interstitial ad to be loaded then we will display it 
	isgamecompleteads =false;
	jo.Call("displayInterstitial");

	}
			
			
			
			if(UpdateFoodItem){
			
				// Adds this run's coins to the saved total.
				PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins")+coins);
				
				UpdateFoodItem = false;
			}
			
			GUI.Label(new Rect(Screen.width * 0.1f, Screen.height * 0.1f, Screen.width * 0.8f, Screen.height * 0.8f), "" , mySkin.customStyles[11]); 
		
		//////Next level
		if (GUI.Button (new Rect (Screen.width * 0.25f, Screen.height * 0.5f, Screen.height * 0.2f, Screen.height * 0.2f), "", mySkin.customStyles[12])) {
			gameWin=false;
				int gotonext = Application.loadedLevel;
			 
				// Next level is loaded by scene name "2" to "6"; after the sixth level the game
				// returns to "mainmenu".
				if(gotonext + 1 <= 6)
				Application.LoadLevel((gotonext + 1).ToString());
			
				else
				Application.LoadLevel("mainmenu");
				
				
			Time.timeScale=1;
			
			
		}
		
		
		//////Restart pause
		if (GUI.Button (new Rect (Screen.width * 0.45f, Screen.height * 0.5f, Screen.height * 0.2f, Screen.height * 0.2f), "", mySkin.customStyles[4])) {
			gameWin=false;
			Application.LoadLevel(Application.loadedLevel);
			Time.timeScale=1;
			
			
		}
		////////Home pause 
		if (GUI.Button (new Rect (Screen.width * 0.65f, Screen.height * 0.5f, Screen.height * 0.2f, Screen.height * 0.2f), "", mySkin.customStyles[5])) {
			gameWin=false;
			Time.timeScale=1;
			Application.LoadLevel("mainmenu");
		}
			}
		
		
		
		
		
		// PauseTotal holds the summed Time.time spans from pause to resume and is added back to the
		// remaining time. Example: a 90 s level with 30 s elapsed and no pauses leaves 60.
		restSeconds = countDownSeconds - guiTime + (PauseTotal);
		
		// Rounds up, so 59.2 s left displays as 01:00 and the level ends only when the value
		// reaches 0.
		roundedRestSeconds = Mathf.CeilToInt(restSeconds);
		// The shown time is frozen while paused or after a game over.
		if (roundedRestSeconds > 0 && !isPause && !gameOver)
		{
			displaySeconds = roundedRestSeconds % 60;
			displayMinutes = (int)(roundedRestSeconds / 60);
		
		}
		
		// In the last five seconds a tick plays whenever more than a second has built up in time,
		// which then resets.
		if(roundedRestSeconds >= 1 && roundedRestSeconds <= 5 && time > 1 && !isPause){
			audio.PlayOneShot(TimeAlart);
			time = 0;
		}
		else if(roundedRestSeconds == 0 && !isPause){
			gameOver = true;
			gameOverCounter++;
			displaySeconds = 0;
			displayMinutes = 0;
			Time.timeScale=0;
		}
		
		
			
	}
	
		
	
	
	 
	
	/// <summary>
	/// Unity runs this IEnumerator message as a coroutine, which lets the win wait for the effect.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter (Collider other){
		if (other.gameObject.name == "WinPoint"){
			WinEffect1.SetActive(true);
			// The win effect plays for 0.6 s of game time before the win panel shows and time
			// stops.
			yield return  new WaitForSeconds(0.6f);
			gameWin = true;
			Time.timeScale=0;
			
		
			// Advances the saved value by one, up to 6, only when the level won is the highest
			// achieved, so winning an earlier level again unlocks nothing.
			if(LevelName == PlayerPrefs.GetInt("HighestLevelAchieved"))
			if(PlayerPrefs.GetInt("HighestLevelAchieved")==1)
		   {
			PlayerPrefs.SetInt("HighestLevelAchieved",2);
		   }
		   else if(PlayerPrefs.GetInt("HighestLevelAchieved")==2)
		   {
			PlayerPrefs.SetInt("HighestLevelAchieved",3);
		   }
		   else if(PlayerPrefs.GetInt("HighestLevelAchieved")==3)
		   {
			PlayerPrefs.SetInt("HighestLevelAchieved",4);
		   }
		   else if(PlayerPrefs.GetInt("HighestLevelAchieved")==4)
		   {
			PlayerPrefs.SetInt("HighestLevelAchieved",5);
		   }
		   else if(PlayerPrefs.GetInt("HighestLevelAchieved")==5)
		   {
			PlayerPrefs.SetInt("HighestLevelAchieved",6);
		   }
			
			
			
		}
		// Hidden after pickup so the same coin can't be collected twice; each is worth 5.
		if (other.gameObject.tag == "coincolider"){
    other.gameObject.SetActive (false);
    
    audio.PlayOneShot(picksound);
   
    
    coins = coins + 5;
  }
		
	}
	
	public virtual IEnumerator OnCollisionEnter ( Collision other   ){
		if (other.gameObject.tag == "Colliders"){
			// Hits within 3 seconds of the last counted hit are ignored, so one crash scraping
			// along a wall costs one chance.
			float timeDiff = Time.time - lastTime;
					
			 if (timeDiff>=3){	
			lastTime = Time.time; 
			
			chance -= 1;
			CarDemage.SetActive(true);
			audio.PlayOneShot(cardemagesound);

			
			
			
			if(chance == 5){
			
				mySkin.customStyles[8].normal.background = (Texture2D)Resources.Load("5");
			
			}
			else if(chance == 4){
			mySkin.customStyles[8].normal.background = (Texture2D)Resources.Load("4");
			}
			else if(chance == 3){
				mySkin.customStyles[8].normal.background = (Texture2D)Resources.Load("3");
			
			}
			else if(chance == 2){
				mySkin.customStyles[8].normal.background = (Texture2D)Resources.Load("2");
			
			}
			else if(chance == 1){
				mySkin.customStyles[8].normal.background = (Texture2D)Resources.Load("1");
			
			}
			// Running out of chances shows the "0" icon, sets game over and stops time.
			if(chance < 1){
				mySkin.customStyles[8].normal.background = (Texture2D)Resources.Load("0");
				gameOver = true;
				gameOverCounter++;
				Time.timeScale=0;
			}
			// Waits in scaled time, so after the last chance stops time the damage effect stays
			// visible.
			yield return  new WaitForSeconds(1);
			CarDemage.SetActive(false);
			}
		}
		
		
		
		
		/////Test wether he hits mans or not
		if(other.gameObject.tag == "man"){
			
			// Hitting a "man"-tagged object once ends the game.
			car_hit++;
			
			if(car_hit == 1){
				gameOver = true;
				Time.timeScale=0;
			}
			
		}
		
	}
	
	public virtual void  SteerCar (){
		//Steering Wheel Type continued....
	 if(PlayerPrefs.GetString("TurnControl") == "steering"){
		// Wheel angle maps to two steering steps per side: up to 90° gives 5° at the default
		// Streer, up to 180° gives 10°; positive wheelAngle steers left (negative steerAngle).
		if(wheelAngle > 0 && wheelAngle <= 90){
		FrontLeftWheel.steerAngle = -Streer;
	    FrontRightWheel.steerAngle = -Streer;
		}
		else if(wheelAngle > 90 && wheelAngle <= 180){
			FrontLeftWheel.steerAngle = -Streer*2;
	    	FrontRightWheel.steerAngle = -Streer*2;
		}
		
		if(wheelAngle >= -90 && wheelAngle < 0){
			FrontLeftWheel.steerAngle = Streer;
	    	FrontRightWheel.steerAngle = Streer;
		}
		else if(wheelAngle >= -180 && wheelAngle < -90){
			FrontLeftWheel.steerAngle = Streer*2;
	    	FrontRightWheel.steerAngle = Streer*2;
		}
		
		if(wheelAngle == 0){
			FrontLeftWheel.steerAngle = 0;
	    	FrontRightWheel.steerAngle = 0;
		}
		
		
	}
	else if(PlayerPrefs.GetString("TurnControl") == "accelometer"){
		// Device tilt on x maps to three steps per side, e.g. 0.3 gives Streer*2 = 10° to the
		// right; a tilt beyond ±1 leaves the previous steer angle in place.
		float tilt = Input.acceleration.x;
		
		if(tilt == 0){
			FrontLeftWheel.steerAngle = 0;
		    FrontRightWheel.steerAngle = 0;
		}
		
		if(tilt > 0 && tilt <= 0.25f){
			FrontLeftWheel.steerAngle = Streer;
	    	FrontRightWheel.steerAngle = Streer;
		}
		else if(tilt > 0.25f && tilt <= 0.5f){
			FrontLeftWheel.steerAngle = Streer*2;
	    	FrontRightWheel.steerAngle = Streer*2;
		}
		else if(tilt > 0.5f && tilt <= 1){
			FrontLeftWheel.steerAngle = Streer*3;
	    	FrontRightWheel.steerAngle = Streer*3;
		}
		
		if(tilt >= -0.25f && tilt < 0){
		FrontLeftWheel.steerAngle = -Streer;
	    FrontRightWheel.steerAngle = -Streer;
		}
		else if(tilt >= -0.5f && tilt < -0.25f){
			FrontLeftWheel.steerAngle = -Streer*2;
	    	FrontRightWheel.steerAngle = -Streer*2;
		}
		else if(tilt >= -1 && tilt < -0.5f){
			FrontLeftWheel.steerAngle = -Streer*3;
	    	FrontRightWheel.steerAngle = -Streer*3;
		}
		
	}
	}
	
	 public virtual float  GetAngle (){
		  return wheelAngle;
	} 
	
	 public virtual int  GetFontSize ( int   Ratio   ){
		// Divides the shorter screen side by Ratio, so larger ratios give smaller text.
		return Mathf.Min(Screen.width, Screen.height)/Ratio;
	}
	
	public virtual void  ShiftGears (){
		
		// On upshift it picks the first gear, counting from 0, whose ratio keeps left-wheel rpm
		// under MaxEngineRPM; with ratios {4, 2, 1} and 300 rpm it picks gear 1 (600).
		if ( EngineRPM >= MaxEngineRPM ) {
			int AppropriateGear = CurrentGear;
			
			 for ( int i = 0; i < GearRatio.Length ; i ++ ) {
				if ( FrontLeftWheel.rpm * GearRatio[i] < MaxEngineRPM ) {
					AppropriateGear = i;
					break;
				}
			}
			
			CurrentGear = AppropriateGear;
		}
		
		// On downshift it searches from the top gear down for the first ratio that lifts rpm above
		// MinEngineRPM; if none does, the gear is unchanged.
		if ( EngineRPM <= MinEngineRPM ) {
			int AppropriateGear = CurrentGear;
			
			 for ( int i = GearRatio.Length-1; i >= 0 ; i -- ) {
				if ( FrontLeftWheel.rpm * GearRatio[i] > MinEngineRPM ) {
					AppropriateGear = i;
					break;
				}
			}
			
			CurrentGear = AppropriateGear;
		}
	}
	
	
	
	
}
