/*
 * Shows the assigned scrollRect object when isDisplayScroll gets true and hides it on false; Start
 * and Update are empty.
 */
using UnityEngine;

public class ManagerScroll : MonoBehaviour {

    public GameObject scrollRect;

	void Start () {
	}
	
	void Update () {
	}

    public void isDisplayScroll(bool isOn)
    {   
        if(isOn)
        {
            scrollRect.SetActive(true);
        }
        else
        {
            scrollRect.SetActive(false);
        }
    }


}
