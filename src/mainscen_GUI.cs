/*
 * Declares an empty MonoBehaviour component with no fields or methods.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class mainscen_GUI : MonoBehaviour {

}
