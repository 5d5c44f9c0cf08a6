/*
 * Cycles a Text component through five fixed headlines, one per SetText call.
 */
using UnityEngine;
using UnityEngine.UI;

public class RandomNews : MonoBehaviour {

	private int currentNews; 
	// Use this for initialization
	void Start () {

		currentNews = 0;

	}
	
	// Update is called once per frame
	void Update () {
	}

	void SetText()
	{
		currentNews++;

		// currentNews starts at 0, so the first call shows headline 1. After headline 5 the
		// counter wraps back to 1, giving the order 1, 2, 3, 4, 5, 1.
		if (currentNews == 6)
		{
			currentNews = 1; 
		}

		if(currentNews == 1)
		{
			GetComponent<Text>().text = "The BMW M6 GT3, a More Worthy Race Car than the Z4";
		}
		
		else if(currentNews == 2)
		{
			GetComponent<Text>().text = "Street race on Highway 12 ends in six-car crash";
		}
		
		else if(currentNews == 3)
		{
			GetComponent<Text>().text = "F1: Change rules or say 'goodbye' to Renault, warns Christian Horner";
		}
		
		else if(currentNews == 4)
		{
			GetComponent<Text>().text = "UK Weather Cool, Largely Dry Through Week's End";
		}
		
		else if(currentNews == 5)
		{
			GetComponent<Text>().text = "Western Wildfires Update: Record $243 Million Spent Battling Forest Fires Last Week";
		}

		 			
	}
}
