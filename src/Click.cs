using UnityEngine;

//RUN WITH MAIN SCRIPT. THIS SCRIPT ONLY TRIGGERS COLLISION ACTIONS IF ONE BUTTON IS TOUCHED, THE ACTUAL BUTTON TELLS MAIN SCRIPT WHAT TO DO

public class Click : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	//activate this function when the object is clicked
	void OnMouseOver() {
		//create game object
		GameObject com;
		
		//PC input testing
		  	if (Input.GetMouseButtonDown(0))
		{
			//temporal check that we are on button use (PlayButton or ScoreButton)
			Debug.Log (tag);
			
			//after clicking the assigned poperty tells what to do when clicked
			if (tag=="PlayButton")
			{
				com = GameObject.Find("Main Camera");
				PoopGame script = (PoopGame) com.GetComponent("PoopGame");
				
				//starts the startGame() coroutine on the main script
				StartCoroutine(script.startGame());
			}
			
			// Separate ifs are fine because a button carries only one tag, so at most one
			// coroutine starts per press.
			if (tag=="ScoreButton")
			{
				com = GameObject.Find("Main Camera");
				 PoopGame script = (PoopGame) com.GetComponent("PoopGame");
				//starts the showScore() coroutine on the main script
				 StartCoroutine(script.showScore());
			}
		}
 
	//Android input testing
		for (int i = 0; i < Input.touchCount; i++)
		if (Input.GetTouch(i).phase == TouchPhase.Began && !Input.GetMouseButtonDown(0))
		{ 
			//same checks as above
			if (tag=="PlayButton")
			{
				// A touch that also registers as a mouse click was handled above, so it starts no
				// second coroutine here.
				com = GameObject.Find("Main Camera");
				PoopGame script = (PoopGame) com.GetComponent("PoopGame");
				// The coroutine runs on this button's object, so disabling or destroying the
				// button stops it.
				StartCoroutine(script.startGame());
			}
			
			if (tag=="ScoreButton")
			{
				com = GameObject.Find("Main Camera");
				PoopGame script = (PoopGame) com.GetComponent("PoopGame");
				StartCoroutine(script.showScore());
			}
		}
	}
}
