using UnityEngine;

//RUN WITH MAIN SCRIPT. THIS SCRIPT ONLY TRIGGERS COLLISION ACTIONS WHEN PROTAGONISTS COLLIDE WITH NPC'S, THE ACTUAL NPC SHOWS INFORMATION ON HIT

public class Collision : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Each tag maps to a fixed index passed to hitted: Corredor 0, Ciclista 1, Culturista 2,
	/// Patinador 3, Perro 4. A collider with any other tag does nothing.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		//create game object
		GameObject com;
		
		//This checks the properties of the collision relative to this script
		//the numbers after hitted, tell what character was hit
		if (other.tag=="Corredor") {
			// The camera must be named exactly "Main Camera" and carry the component looked up by
			// the string "PoopGame", or this lookup or cast fails.
			com = GameObject.Find("Main Camera");
			PoopGame script = (PoopGame) com.GetComponent("PoopGame");
			script.hitted(0);
		}
		
		// The checks are independent ifs, but an object has one tag, so at most one hitted call
		// runs per trigger entry.
		if (other.tag=="Ciclista") {
			com = GameObject.Find("Main Camera");
			PoopGame script = (PoopGame) com.GetComponent("PoopGame");
			script.hitted(1);
		}
		
		if (other.tag=="Culturista") {
			com = GameObject.Find("Main Camera");
			PoopGame script = (PoopGame) com.GetComponent("PoopGame");
			script.hitted(2);
		}
		
		if (other.tag=="Patinador") {
			com = GameObject.Find("Main Camera");
			PoopGame script = (PoopGame) com.GetComponent("PoopGame");
			script.hitted(3);
		}
		
		if (other.tag=="Perro") {
			com = GameObject.Find("Main Camera");
			PoopGame script = (PoopGame) com.GetComponent("PoopGame");
			script.hitted(4);
		}
	}
}
