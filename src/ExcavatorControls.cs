using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Turns each slider into a step per frame: above 0.5 moves a part one way, below 0.5 the other,
/// and exactly 0.5 leaves it still. Speeds are degrees added each frame, not scaled by frame time.
/// </summary>
public class ExcavatorControls : MonoBehaviour {

	//the functionality of the excavator is basically the binary of the slider.
	//if the slider is below the value of 0.5, it will make the excavator move
	//into one direction depending on the parameter of the if statement.
	//if the slider is over the value of 0.5, it will move it's counter direction.

	//the movement from each parents and children is based on localEuler angle
	//because when excavator moves one part, the child components should move too
	//otherwise it messes up the scene. local euler angle is more reliable in this case.

	[Header ("Excavator Parts")]
	public Transform Body_T;
	public Transform Arm_T;
	public Transform Elbow_T;
	public Transform Hand_T; 
	public Transform Claw_Right;
	public Transform Claw_Left;

	[Header ("Movement Ranges")]
	public float minBody;
	public float maxBody;

	public float minArm;
	public float maxArm;

	public float minElbow;
	public float maxElbow;

	public float minClawRight;
	public float maxClawRight;

	public float minClawLeft;
	public float maxClawLeft;

	[Header ("Movement Speed")]
	public float Body_Speed;
	public float Arm_Speed;
	public float ElbowSpeed;
	public float Hand_Speed;
	public float Claw_Speed;

	[Header ("UI Elements")]
	public Slider Body_Slider;
	public Slider Arm_Slider;
	public Slider Elbow_Slider;
	public Slider Hand_Slider;
	public Slider Claw_Slider;

	[Header ("Excavator SFX")]
	public AudioSource MechanicalMove;

	/// <summary>
	/// Shared scratch value; each movement method overwrites it before reading it.
	/// </summary>
	float angle;

	[HideInInspector]
	public bool ClawState = true;

	bool moved; //set when a part moves this frame, so a later part at its limit won't stop the sound.

	void Start () 
	{

	}

	/// <summary>
	/// Parts are stepped first, then the hand's world rotation is cut down to its y angle alone, so
	/// it stays level whatever tilt the arm and elbow pass down. Every method calls PlayAudio; once
	/// a part has moved in the frame, a later call no longer stops the sound.
	/// </summary>
	void Update () 
	{
		moved = false;
		BodyMovement();
		ArmMovement();
		ElbowMovement();
		HandMovement();
		ClawMovementRight();
		ClawMovementLeft();

		//keeps only the y euler angle, so no matter where it rotates, the hand won't rotate on the x and z axis.
		Hand_T.rotation = Quaternion.Euler(new Vector3(0, Hand_T.eulerAngles.y, 0));
	}

	#region //Movement of Excavator Parts

	//all the Movement functions are the same, in basically every single one, except it's a locally rotation on different axis. 
	void BodyMovement()
	{
		if (Body_Slider.value > 0.5)
		{
			//converts localEulerAngles in degrees, and change it to -180 to 180.


			angle = Body_T.transform.localEulerAngles.y;
			// Euler angles come back as 0 to 360; values over 180 are shifted down, e.g. 350
			// becomes -10, so the min and max limits are compared as signed degrees.
			angle = (angle > 180) ? angle - 360 : angle;

			//uses the localEulerAngles and increases it by the speed value.
			//To limit itself, using clamp can be costly to optimize, instead
			//if the if statements returns true and then increase it 
			//by plus speed, else statement would pause any movement.

			if (angle < maxBody)
			{
				// The limit is checked before the step, so a part can pass its limit by up to one
				// speed step: at 29 with max 30 and speed 2 it ends at 31.
				Body_T.localEulerAngles += new Vector3(0, Body_Speed, 0);
				PlayAudio(true);
			}
			else
			{
				PlayAudio(false);
			}

		}
		else if (Body_Slider.value < 0.5)
		{
			//converts localEulerAngles in degrees, and change it to -180 to 180.

			angle = Body_T.transform.localEulerAngles.y;
			angle = (angle > 180) ? angle - 360 : angle;

			//uses the localEulerAngles and decreases it by the speed value.
			//To limit itself, using clamp can be costly to optimize, instead
			//if the if statements returns true and then decrease it 
			//by the plus speed, else statement would pause any movement.

			if (angle > minBody)
			{
				Body_T.localEulerAngles -= new Vector3(0, Body_Speed, 0);
				PlayAudio(true);
			}
			else
			{
				PlayAudio(false);
			}

		}

		//Stop mechanical audio when excavator is NOT moving.

		if(Body_Slider.value == 0.5 && Arm_Slider.value == 0.5 && Elbow_Slider.value == 0.5 &&
			Hand_Slider.value == 0.5 && Claw_Slider.value == 0.5)
		{
			// The sound stops when every slider sits exactly at 0.5. The same check is repeated in
			// each movement method.
			PlayAudio(false);
		}
	}

	void ArmMovement()
	{
		if (Arm_Slider.value > 0.5)
		{
			//converts localEulerAngles in degrees, and change it to -180 to 180.

			angle = Arm_T.transform.localEulerAngles.x;
			// Unity reports the x angle as 0 to 90 or 270 to 360, so after the shift it lies in
			// -90 to 90. Limits on x-axis parts only work inside that range.
			angle = (angle > 180) ? angle - 360 : angle;

			//uses the localEulerAngles and increases it by the speed value.
			//To limit itself, using clamp can be costly to optimize, instead
			//if the if statements returns true and then increase it 
			//by plus speed, else statement would pause any movement.

			if (angle < maxArm)
			{
				Arm_T.localEulerAngles += new Vector3(Arm_Speed, 0, 0);
				PlayAudio(true);
			}
			else
			{
				PlayAudio(false);
			}

		}
		else if (Arm_Slider.value < 0.5)
		{
			//converts localEulerAngles in degrees, and change it to -180 to 180.

			angle = Arm_T.transform.localEulerAngles.x;
			angle = (angle > 180) ? angle - 360 : angle;

			//uses the localEulerAngles and decreases it by the speed value.
			//To limit itself, using clamp can be costly to optimize, instead
			//if the if statements returns true and then decrease it 
			//by the plus speed, else statement would pause any movement.

			if (angle > minArm)
			{
				Arm_T.localEulerAngles -= new Vector3(Arm_Speed, 0, 0);
				PlayAudio(true);
			}
			else
			{
				PlayAudio(false);
			}

		}

		//Stop mechanical audio when excavator is NOT moving.

		if(Body_Slider.value == 0.5 && Arm_Slider.value == 0.5 && Elbow_Slider.value == 0.5 &&
			Hand_Slider.value == 0.5 && Claw_Slider.value == 0.5)
		{
			PlayAudio(false);
		}
	}

	void ElbowMovement()
	{
		if (Elbow_Slider.value > 0.5)
		{
			//converts localEulerAngles in degrees, and change it to -180 to 180.

			angle = Elbow_T.transform.localEulerAngles.x;
			angle = (angle > 180) ? angle - 360 : angle;

			//uses the localEulerAngles and increases it by the speed value.
			//To limit itself, using clamp can be costly to optimize, instead
			//if the if statements returns true and then increase it 
			//by plus speed, else statement would pause any movement.

			if (angle < maxElbow)
			{
				Elbow_T.localEulerAngles += new Vector3(ElbowSpeed, 0, 0);
				PlayAudio(true);
			}
			else
			{
				PlayAudio(false);
			}

		}
		else if (Elbow_Slider.value < 0.5)
		{
			//converts localEulerAngles in degrees, and change it to -180 to 180.

			angle = Elbow_T.transform.localEulerAngles.x;
			angle = (angle > 180) ? angle - 360 : angle;

			//uses the localEulerAngles and decreases it by the speed value.
			//To limit itself, using clamp can be costly to optimize, instead
			//if the if statements returns true and then decrease it 
			//by the plus speed, else statement would pause any movement.

			if (angle > minElbow)
			{
				Elbow_T.localEulerAngles -= new Vector3(ElbowSpeed, 0, 0);
				PlayAudio(true);
			}
			else
			{
				PlayAudio(false);
			}

		}

		//Stop mechanical audio when excavator is NOT moving.

		if(Body_Slider.value == 0.5 && Arm_Slider.value == 0.5 && Elbow_Slider.value == 0.5 &&
			Hand_Slider.value == 0.5 && Claw_Slider.value == 0.5)
		{
			PlayAudio(false);
		}
	}

	void HandMovement()
	{
		if (Hand_Slider.value > 0.5)
		{
			//converts localEulerAngles in degrees, and change it to -180 to 180.

			angle = Hand_T.transform.localEulerAngles.y;
			angle = (angle > 180) ? angle - 360 : angle;


			//uses the localEulerAngles and increases it by the speed value.
			//The hand doesn't need a limit to how much it can rotate, it would be
			//an aesthetic opinion than functionality.

			Hand_T.localEulerAngles += new Vector3(0, Hand_Speed, 0);
			// The hand has no limit, so the sound plays for as long as its slider is off centre.
			PlayAudio(true);

		}
		else if (Hand_Slider.value < 0.5)
		{
			//converts localEulerAngles in degrees, and change it to -180 to 180.

			angle = Hand_T.transform.localEulerAngles.y;
			angle = (angle > 180) ? angle - 360 : angle;

			//uses the localEulerAngles and decreases it by the plus speed.
			//The hand doesn't need a limit to how much it can rotate, it would be
			//an aesthetic opinion than functionality.

			Hand_T.localEulerAngles -= new Vector3(0, Hand_Speed, 0);
			PlayAudio(true);
	
		}

		//Stop mechanical audio when excavator is NOT moving.

		if(Body_Slider.value == 0.5 && Arm_Slider.value == 0.5 && Elbow_Slider.value == 0.5 &&
			Hand_Slider.value == 0.5 && Claw_Slider.value == 0.5)
		{
			PlayAudio(false);
		}
	}
		
	void ClawMovementRight()
	{
		if (Claw_Slider.value > 0.5)
		{
			//converts localEulerAngles in degrees, and change it to -180 to 180.

			angle = Claw_Right.transform.localEulerAngles.x;
			angle = (angle > 180) ? angle - 360 : angle;

			//uses the localEulerAngles and increases it by the speed value.
			//To limit itself, using clamp can be costly to optimize, instead
			//if the if statements returns true and then increase it 
			//by plus speed, else statement would pause any movement.

			if (angle < maxClawRight)
			{
				// ClawState is decided from angle, which holds the value from before this step.
				// Between -15 and -3.5 the result depends on direction: at -10, opening clears it
				// and closing sets it.
				Claw_Right.localEulerAngles += new Vector3(Claw_Speed, 0, 0);

				//while opening, the claw counts as holding until its
				//rotation goes above -3.5.

				if(angle > -3.5)
				{
					ClawState = true;
				}

				else
				{
					ClawState = false;
				}

				PlayAudio(true);
			}
			else
			{
				// At either limit no step is taken, so ClawState keeps its last value.
				PlayAudio(false);
			}

		}
		else if (Claw_Slider.value < 0.5)
		{
			//converts localEulerAngles in degrees, and change it to -180 to 180.

			angle = Claw_Right.transform.localEulerAngles.x;
			angle = (angle > 180) ? angle - 360 : angle;
			
			//uses the localEulerAngles and decreases it by the speed value.
			//To limit itself, using clamp can be costly to optimize, instead
			//if the if statements returns true and then decrease it 
			//by the plus speed, else statement would pause any movement.

			if (angle > minClawRight)
			{
				Claw_Right.localEulerAngles -= new Vector3(Claw_Speed, 0, 0);

				//while closing, the claw counts as holding until its
				//rotation goes below -15.

				if(angle < -15)
				{
					ClawState = false;
				}

				else
				{
					ClawState = true;
				}
				PlayAudio(true);
			}
			else
			{
				PlayAudio(false);
			}

		}

		//Stop mechanical audio when excavator is NOT moving.

		if(Body_Slider.value == 0.5 && Arm_Slider.value == 0.5 && Elbow_Slider.value == 0.5 &&
			Hand_Slider.value == 0.5 && Claw_Slider.value == 0.5)
		{
			PlayAudio(false);
		}
	}

	void ClawMovementLeft()
	{
		// The left claw runs opposite to the right: a low slider raises its angle, so one slider
		// moves both claws as a mirror pair.
		if (Claw_Slider.value < 0.5)
		{
			//converts localEulerAngles in degrees, and change it to -180 to 180.

			angle = Claw_Left.transform.localEulerAngles.x;
			angle = (angle > 180) ? angle - 360 : angle;

			//uses the localEulerAngles and increases it by the speed value.
			//To limit itself, using clamp can be costly to optimize, instead
			//if the if statements returns true and then increase it 
			//by plus speed, else statement would pause any movement.

			if (angle < maxClawLeft)
			{
				Claw_Left.localEulerAngles += new Vector3(Claw_Speed, 0, 0);
				PlayAudio(true);
			}
			else
			{
				
				PlayAudio(false);
			}

		}
		else if (Claw_Slider.value > 0.5)
		{
			//converts localEulerAngles in degrees, and change it to -180 to 180.

			angle = Claw_Left.transform.localEulerAngles.x;
			angle = (angle > 180) ? angle - 360 : angle;

			//uses the localEulerAngles and decreases it by the speed value.
			//To limit itself, using clamp can be costly to optimize, instead
			//if the if statements returns true and then decrease it 
			//by the plus speed, else statement would pause any movement.
			

			if (angle > minClawLeft)
			{
				Claw_Left.localEulerAngles -= new Vector3(Claw_Speed, 0, 0);
				PlayAudio(true);
			}
			else
			{
				PlayAudio(false);
			}
		}

		//Stop mechanical audio when excavator is NOT moving.

		if(Body_Slider.value == 0.5 && Arm_Slider.value == 0.5 && Elbow_Slider.value == 0.5 &&
			Hand_Slider.value == 0.5 && Claw_Slider.value == 0.5)
		{
			PlayAudio(false);
		}
	}
	#endregion

	/// <summary>
	/// True starts the clip only if it is not already playing, so calling it every frame does not
	/// restart it. False stops it at once, unless a part has moved this frame.
	/// </summary>
	void PlayAudio(bool trigger)
	{
		if(trigger == true)
		{
			moved = true;
			if(MechanicalMove.isPlaying == false)
			{
				MechanicalMove.Play();
			}
		}

		else if(trigger == false && moved == false)
		{
			MechanicalMove.Stop();
		}
	}
}
