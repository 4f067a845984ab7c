/*
 * Declares a subclass of RotatableGuiItem that adds no members.
 */
using UnityEngine;

public class Dial : RotatableGuiItem 
{
}
