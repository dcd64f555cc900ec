/*
 * Holds a country's data: city names, country name, flag sprite, and the city transforms that
 * pays_camera reads.
 */
using UnityEngine;
using System.Collections.Generic;
using Lexic;

[ExecuteInEditMode]
public class Pays : MonoBehaviour {

	public string[] city;
	public string country;
	public Sprite flag;
	public List<Transform> obj_city;

	NameGenerator namegen;

	void Start () {

		foreach(Transform v in obj_city){
		}

	}
	
	void Update () {
	
	}
}
