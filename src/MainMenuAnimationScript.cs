/*
 * Shows four assigned objects one at a time in a loop, hiding all of them before activating the
 * next, so each stays visible for six seconds.
 */
using UnityEngine;

public class MainMenuAnimationScript : MonoBehaviour {

	public GameObject img1;
	public GameObject img2;
	public GameObject img3;
	public GameObject img4;
    private int currentImg;

	// Use this for initialization
	void Start () {
        currentImg = 1;
		// Calls playAnimation by name with no delay, then every six seconds.
		InvokeRepeating ("playAnimation", 0, 6);
	}

    void playAnimation(){
        HideAll();
        if (currentImg == 1)
        {
            img1.SetActive(true);
        }   
        else if (currentImg == 2)
        {
            img2.SetActive(true);
        }
        else if (currentImg == 3)
        {
            img3.SetActive(true);
        }
        else if (currentImg == 4)
        {
            img4.SetActive(true);
        }
        currentImg++;
        // Wraps after the fourth image, so the order runs 1, 2, 3, 4, 1.
        if (currentImg > 4) {
            currentImg = 1;
        }
    }

	void HideAll(){
        img1.SetActive(false);
        img2.SetActive(false);
        img3.SetActive(false);
        img4.SetActive(false);
   }

	// Update is called once per frame
	void Update () {

	} 



}
