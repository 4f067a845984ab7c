/*
 * Holds one inspector-set integer for other scripts to read.
 */
using UnityEngine;

public class Myindex : MonoBehaviour {

    public int myval;
}
