/*
 * An attribute that takes a Type and stores nothing, since its constructor ignores the argument.
 */
using UnityEngine;
using System;

public sealed class MonoPInvokeCallbackAttribute : Attribute
{
	public MonoPInvokeCallbackAttribute(Type type)
	{

	}

}
