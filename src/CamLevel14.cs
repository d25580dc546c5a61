/*
 * Empty MonoBehaviour whose Start, Update and Main methods do nothing.
 */
using UnityEngine;

[System.Serializable]
public class CamLevel14 : MonoBehaviour
{
	public virtual void Start ()
	{
	}
	
	public virtual void Update ()
	{
	}
	
	public virtual void Main ()
	{
	}
}
