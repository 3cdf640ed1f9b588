/*
 * On start, gives the object's material a main texture picked at random from the array.
 */
using UnityEngine;

public class RandomTextureGen : MonoBehaviour {
public Texture2D[] ZombieTexture;
	// Use this for initialization
	void Start () {
		renderer.material.SetTexture ("_MainTex", ZombieTexture [Random.Range(0,ZombieTexture.Length)]);
	}
}
