// The host's part, as the engine would play it: builds the yard's scene in code, sends Start and
// Update, delivers the claw's trigger messages and clicks the camera buttons. One command a line.
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

// Reads commands from standard input until it ends and prints the yard's three-line state after
// each one.
Yard yard = new Yard();
string line;
while ((line = System.Console.ReadLine()) != null)
{
	System.Console.WriteLine(yard.Run(line));
}

public class Yard
{
	static readonly List<GameObject> objects = new List<GameObject>();
	readonly Dictionary<string, Slider> sliders = new Dictionary<string, Slider>();
	readonly ExcavatorControls controls;
	readonly CameraSwitch excavatorButton;
	readonly CameraSwitch forkliftButton;
	readonly GameObject claw;

	public Yard()
	{
		// Loading the scene again destroys the last one's objects.
		foreach (GameObject o in objects)
		{
			Object.Destroy(o);
		}
		objects.Clear();

		GameObject mainCamera = Make("Main Camera", null);
		mainCamera.tag = "MainCamera";
		mainCamera.AddComponent<RCCCamManager>();
		mainCamera.AddComponent<RCCCameraOrbit>();

		// The excavator, its parts, ranges and speeds, as the Inspector would set them.
		GameObject excavator = Make("Excavator", null);
		controls = excavator.AddComponent<ExcavatorControls>();
		excavatorButton = Button(excavator);
		controls.MechanicalMove = excavator.AddComponent<AudioSource>();
		controls.Body_T = Make("Body", excavator).transform;
		controls.Arm_T = Make("Arm", controls.Body_T.gameObject).transform;
		controls.Elbow_T = Make("Elbow", controls.Arm_T.gameObject).transform;
		controls.Hand_T = Make("Hand", controls.Elbow_T.gameObject).transform;
		controls.Claw_Right = Make("Claw_Right", controls.Hand_T.gameObject).transform;
		controls.Claw_Left = Make("Claw_Left", controls.Hand_T.gameObject).transform;
		// Run delivers the trigger messages to this object, so it carries the Collider and the
		// ExcavatorCollision that receive them.
		claw = Make("Claw", controls.Hand_T.gameObject);
		claw.AddComponent<Collider>();
		claw.AddComponent<ExcavatorCollision>();

		controls.minBody = -45;
		controls.maxBody = 45;
		controls.minArm = -40;
		controls.maxArm = 40;
		controls.minElbow = -50;
		controls.maxElbow = 50;
		controls.minClawRight = -30;
		controls.maxClawRight = 2;
		controls.minClawLeft = -2;
		controls.maxClawLeft = 30;
		controls.Body_Speed = 4;
		controls.Arm_Speed = 3;
		controls.ElbowSpeed = 3;
		controls.Hand_Speed = 5;
		controls.Claw_Speed = 4;

		controls.Body_Slider = Slider("Body");
		controls.Arm_Slider = Slider("Arm");
		controls.Elbow_Slider = Slider("Elbow");
		controls.Hand_Slider = Slider("Hand");
		controls.Claw_Slider = Slider("Claw");

		// The forklift has only a camera button, so "camera Forklift" is its one command.
		forkliftButton = Button(Make("Forklift", null));

		// Each loose object gets a Collider for the trigger messages and a mass of 10, which Held
		// reports.
		foreach (string name in new[] { "Log", "Log2", "Rock" })
		{
			GameObject o = Make(name, null);
			o.AddComponent<Collider>();
			o.AddComponent<Rigidbody>().mass = 10;
		}
		// Only the logs are tagged "Tree"; the rock stays "Untagged".
		Find("Log").tag = "Tree";
		Find("Log2").tag = "Tree";

		// Start is sent only after every part, range and slider has been set, because a Start
		// handler may read them; Send walks the objects in creation order.
		Send("Start");
	}

	/// <summary>
	/// Runs one command and returns the state of the yard in three lines.
	/// </summary>
	public string Run(string command)
	{
		// A blank line leaves no words, so words[0] throws.
		string[] words = command.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
		switch (words[0])
		{
			case "frames":
				// The count is parsed again on each pass; "frames 0" sends no Update but still
				// reports the state.
				for (int i = 0; i < int.Parse(words[1]); i++)
				{
					Send("Update");
				}
				break;
			case "enter":
				// The named object's Collider is passed to every component on the claw that has a
				// method of this name.
				claw.SendMessage("OnTriggerEnter", Find(words[1]).GetComponent<Collider>());
				break;
			case "exit":
				claw.SendMessage("OnTriggerExit", Find(words[1]).GetComponent<Collider>());
				break;
			case "camera":
				// Only Excavator and Forklift carry a CameraSwitch.
				Find(words[1]).GetComponent<CameraSwitch>().CameraToggle();
				break;
			default:
				// Any other first word must be a part name registered by Slider, such as "Body";
				// an unknown name throws. The invariant culture lets "0.5" parse in any locale.
				sliders[words[0]].value = float.Parse(words[1], CultureInfo.InvariantCulture);
				break;
		}

		GameObject mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
		RCCCameraOrbit orbit = mainCamera.GetComponent<RCCCameraOrbit>();
		// The hand reports its world rotation, not its local one, so its x and z show whether it
		// stays level under the arm and elbow.
		Vector3 hand = controls.Hand_T.eulerAngles;
		return "excavator body=" + Angle(controls.Body_T.localEulerAngles.y)
			+ " arm=" + Angle(controls.Arm_T.localEulerAngles.x)
			+ " elbow=" + Angle(controls.Elbow_T.localEulerAngles.x)
			+ " hand=" + Angle(hand.y)
			+ " clawRight=" + Angle(controls.Claw_Right.localEulerAngles.x)
			+ " clawLeft=" + Angle(controls.Claw_Left.localEulerAngles.x)
			+ " handWorldX=" + Angle(hand.x)
			+ " handWorldZ=" + Angle(hand.z)
			+ " ClawState=" + controls.ClawState
			+ " sound=" + (controls.MechanicalMove.isPlaying ? "on" : "off")
			+ "\nlog " + Held(Find("Log")) + " log2 " + Held(Find("Log2")) + " rock " + Held(Find("Rock"))
			+ "\ncamera orbit=" + (mainCamera.GetComponent<RCCCamManager>().useOrbitCamera ? "on" : "off")
			+ " target=" + (orbit.target == null ? "none" : orbit.target.gameObject.name)
			+ " distance=" + Number(orbit.distance)
			+ " yMinLimit=" + Number(orbit.yMinLimit)
			+ " excavatorButton=" + excavatorButton.CameraButton.sprite.name
			+ " forkliftButton=" + forkliftButton.CameraButton.sprite.name;
	}

	static GameObject Make(string name, GameObject parent)
	{
		GameObject o = new GameObject(name);
		// The engine's parent setter keeps the world rotation.
		o.transform.parent = parent == null ? null : parent.transform;
		objects.Add(o);
		return o;
	}

	static GameObject Find(string name)
	{
		// Returns the first object with that name, or null.
		return objects.Find(o => o.name == name);
	}

	static void Send(string message)
	{
		foreach (GameObject o in objects)
		{
			o.SendMessage(message);
		}
	}

	Slider Slider(string part)
	{
		Slider slider = Make(part + " Slider", null).AddComponent<Slider>();
		// Every slider starts at 0.5, the middle, where the tests expect parts to hold still.
		slider.value = 0.5f;
		sliders[part] = slider;
		return slider;
	}

	// The machine's camera button, with its two blank placeholder sprites: move, then close.
	static CameraSwitch Button(GameObject machine)
	{
		CameraSwitch button = machine.AddComponent<CameraSwitch>();
		button.CameraButton = Make(machine.name + " Button", null).AddComponent<Image>();
		button.CamImg = new[] { new Sprite { name = "move" }, new Sprite { name = "close" } };
		// Every button starts on the "move" sprite.
		button.CameraButton.sprite = button.CamImg[0];
		return button;
	}

	static string Held(GameObject o)
	{
		// The Rigidbody is tested through the engine's implicit bool, so a missing one prints
		// "none".
		Rigidbody body = o.GetComponent<Rigidbody>();
		return "parent=" + (o.transform.parent == null ? "none" : o.transform.parent.gameObject.name)
			+ " rigidbody=" + (body ? Number(body.mass) : "none");
	}

	// Signed degrees, -180..180, with one decimal.
	static string Angle(float degrees)
	{
		// For example, 359.96 becomes -0.04 and rounds to -0.0; adding 0.0 turns that into 0.0, so
		// it prints "0.0" instead of "-0.0". A value of exactly 180 stays 180.0.
		double signed = System.Math.Round(degrees > 180 ? degrees - 360 : degrees, 1) + 0.0;
		return signed.ToString("0.0", CultureInfo.InvariantCulture);
	}

	static string Number(float value)
	{
		// The default format is used, so 45 prints as "45" and 0.5 as "0.5".
		return value.ToString(CultureInfo.InvariantCulture);
	}
}
