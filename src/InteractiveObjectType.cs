/*
 * Tags a scene object with a GameItems value and, at start, hides its first child's sprite when
 * that child is tagged Oval.
 */
using UnityEngine;

public class InteractiveObjectType : MonoBehaviour {

    public ModeEnums.GameItems itemType;
   
	void Start () {
		if(transform.childCount > 0 && (transform.GetChild(0).tag == "Oval"))
        {
            transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = false;
        }
	}

    public ModeEnums.GameItems WhatObjectIAm()
    {
        return itemType;
    }
}
