/*
 * Declares an empty Unity object type with no members of its own.
 */
using System;
using RENNOTIA.Client;
using UnityEngine;

namespace RENNOTIA.Client
{
	public class SGConfigUpdated : UnityEngine.Object {
	
	}
}
