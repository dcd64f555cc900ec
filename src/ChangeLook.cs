/*
 * Sets up a character's look: its material, a UI sprite, blend-shape weights and one attached
 * object picked from obj_mask. Start waits 0.1 s, then finds the SkinnedMeshRenderer, can attach
 * Ikobj to an animator bone, and applies whichever look flags are set. Shared choices live on
 * GameManager.me (inweapon, inperso, incar, inlevel, custom_skin). set_mask, change_mask and
 * change_mask_moin each destroy the current gotmask before making a new one and store the chosen
 * index in inweapon. check builds one slider per blend shape under Root, and slide_Update copies
 * slider values into skin and blend.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;

public class ChangeLook : MonoBehaviour {
	public bool random,bylevel,incar,inperso;
	public HumanBodyBones Ikpos;
	public GameObject Ikobj;
	
	public List<int> blend;
	public List<string> blendname;
	public Slider slide;
	public GameObject Root;
	public SkinnedMeshRenderer skin;
	public Animator meca;
	public Mesh mesh;
	public GameObject head;
	public Material [] mat;
	public GameObject[] obj_mask;
	public GameObject gotmask;
	public GameObject boot_Left,boot_right;
	
	/// <summary>
	/// Set in Awake, so it points to the ChangeLook that woke most recently.
	/// </summary>
	public static  ChangeLook me {get;private set;}

	/// <summary>
	/// While true, set_iam ignores its argument and iam keeps its inspector value.
	/// </summary>
	public bool iamfix=true;

	public Image img;
	public Sprite[] spr;
	public string set_textue;
	public Material this_mat;
	public Texture2D[] texture_for_mat;
	public bool create_weapon;
	public int iam;

	void Awake(){
		me=this;
	}

	void OnEnable(){
		// Added here and removed in OnDisable, so a disabled object no longer rebuilds its mask on
		// reset; the int passed to reset is ignored.
		fastbouton.OnResest+= reset;
	}
	void OnDisable(){
		fastbouton.OnResest-= reset;
	}
	void reset(int mun){
		
		create_stuff ();
	}
	public void create_stuff(){
		// Example: stats 2, 3, 1 and 4 sum to 10, and with 4 masks that gives 2. set_mask still
		// swaps this for a single stat when iam is 0 to 3.
		int mask = GameManager.me.perso [iam].atk + GameManager.me.perso [iam].def + GameManager.me.perso [iam].speed + GameManager.me.perso [iam].nitro;
		set_mask (mask % obj_mask.Length);
	}

	public bool onetime;

	IEnumerator Start () {
		yield return new WaitForSeconds (.1f);
		skin=gameObject.GetComponentInChildren<SkinnedMeshRenderer> () ;
		if (meca != null && Ikobj != null) {
			Transform bone=meca.GetBoneTransform (Ikpos);
			// The copy is parented to the bone so it follows the animation. It is stored in
			// gotmask, so a later set_mask, including the create_weapon call below, destroys it.
			gotmask = Instantiate (Ikobj, bone.transform.position, bone.transform.rotation);
			gotmask.transform.parent = bone.transform;
		}
		if (create_weapon) {
			set_mask (GameManager.me.inweapon);

		}
		// The flags are not exclusive. Each set flag runs in turn, so the last one wins: inperso
		// over incar over bylevel over random.
		if (skin != null) {
			if (random) {
				set_mat_random ();
			}
			if (bylevel) {
				set_mat ();
			}
			if (incar) {
				set_this_mat (GameManager.me.incar);
			}
			if (inperso) {
				set_this_mat (GameManager.me.inperso);
			}
		}
		// set_textue names a shader texture property, and this_mat gets a random entry of
		// texture_for_mat.
		if (set_textue != string.Empty) {
			this_mat.SetTexture (set_textue, texture_for_mat[UnityEngine.Random.Range(0,texture_for_mat.Length)]);

		}

		if (img != null) {
			if (random) {
				set_random_sprite ();
			}
			if (bylevel) {
				set_sprite_by_level ();
			}
		}

		yield return new WaitForSeconds (0);
	}

	public void set_iam(int i){
		if (!iamfix) {
			iam = i;
		}
	}
	public void refresh(){
		// For iam 0 to 3 the 1 is replaced by a stat in set_mask.
		set_mask (1);
	}
	public void set_sprite_by_level(){
					
		img.sprite = GameManager.me.car [GameManager.me.incar].iampresent.GetComponent <SpriteRenderer>().sprite;	
	}
	public void set_random_sprite(){

		img.sprite=spr[UnityEngine.Random.Range(0,spr.Length)];
	}


	public void addpoids(int poids){
		// Weights of shapes 1 and 2 are cut to ints, shifted by poids and clamped to 0..100.
		// Example: 95 and 40 with poids 10 become 100 and 50.
		int a = (int)skin.GetBlendShapeWeight (1);
		int b = (int)skin.GetBlendShapeWeight (2);

		a+=poids;
		b += poids;
		a = Mathf.Clamp (a, 0, 100);
		b = Mathf.Clamp (b, 0, 100);
		Debug.Log (b + "Trop rigolo" + a);
		skin.SetBlendShapeWeight (1, a);
		skin.SetBlendShapeWeight (2, b);

	}

	void timing(){
		GameManager.me.life = GameManager.me.life - 1; 
		// Life drops by one but is held at 1 or more: from 1 it goes to 0 and is reset to 1.
		if (GameManager.me.life <= 0) {			
			GameManager.me.life = 1;
		} 
	}
	public void cacul_poids(){
		// The result is a base of 10 plus the cut weights of shapes 1 and 2. Example: 30.7 and
		// 20.2 give "Weight60".
		int a=10;
		float f=skin.GetBlendShapeWeight (1);
		a+=(int)f;
		f=skin.GetBlendShapeWeight (2);
		a+=(int)f;
		easy.me.info = "Weight" + a.ToString();
	}

	public void check(){
		// Guards against building a second set of sliders on this instance.
		if (onetime) {
			return;
		}
		onetime = true;
		// Stops at blendShapeCount-1, so the last shape gets no slider; blend gains one zero per
		// slider.
		for (int i = 0; i < mesh.blendShapeCount-1; i++) {
			blend.Add (0);
			GameObject g=Instantiate<GameObject> (slide.gameObject);
			g.transform.SetParent(Root.transform);
			g.transform.localScale =Vector3.one;
			Slider s = g.GetComponent<Slider> ();
			s.gameObject.SetActive (true);
			// The name holds the shape index; slide_Update reads it back with int.Parse, so
			// renaming a slider breaks the mapping.
			s.gameObject.name = i.ToString ();
			Debug.Log ("Ok" + i);
			// A copy made inside the loop, so each listener keeps its own index.
			int next = i;
			Text t=g.GetComponentInChildren<Text> ();
			t.text=mesh.GetBlendShapeName(i);
			s.onValueChanged.AddListener ((float f) => { slide_Update(next,s);});
		}
	}
	public void set_skin(){
		// blend becomes the same list as custom_skin, so later slider edits change it directly. It
		// needs at least blendShapeCount-1 entries.
		blend=GameManager.me.custom_skin;
		for(int i=0;i<mesh.blendShapeCount-1;i++){
			skin.SetBlendShapeWeight (i, blend[i]); 
		}				
	}

	public void destroy_mask(){
		if(gotmask!=null){
		Destroy (gotmask);
		}
		// -1 means no object, and set_mask returns at once on it. From here change_mask picks
		// index 0.
		GameManager.me.inweapon = -1;
	}
	public void set_mask(int select){
		if (gotmask != null) {
			Destroy (gotmask);
		}
		if(select==-1){
			return;
		}
		// For iam 0 to 3 the caller's select is replaced by a stat of the current perso. The -1
		// check comes first, so -1 still only clears.
		if (iam == 0) {
			select = GameManager.me.perso [GameManager.me.inperso].atk;				
		}
		if (iam == 1) {
			select = GameManager.me.perso [GameManager.me.inperso].def;
		}
		if (iam == 2) {
			select = GameManager.me.perso [GameManager.me.inperso].nitro;
		}
		if (iam == 3) {
			select = GameManager.me.perso [GameManager.me.inperso].speed;
		}
		Debug.Log ("select" + select);
		// Example: select 7 with 5 masks picks index 2.
		GameObject obj = obj_mask[select % obj_mask.Length];

		gotmask = Instantiate (obj, transform.position, transform.rotation);
		gotmask.transform.parent = transform;
		// DontRequireReceiver lets prefabs without a Set_iam method take the message without an
		// error.
		gotmask.SendMessage ("Set_iam", iam,SendMessageOptions.DontRequireReceiver);
		// Setting parent keeps the world scale, so the prefab's own scale is set again here.
		gotmask.transform.localScale = obj.transform.localScale;
		GameManager.me.inweapon = select;


	}
	public void change_mask(){
		if (gotmask != null) {
			Destroy (gotmask);
		}
		// Steps forward and wraps around: with 5 masks, inweapon 4 becomes 0.
		int select = (GameManager.me.inweapon + 1) % obj_mask.Length;
		Debug.Log ("select" + select);
		GameObject obj = obj_mask[select];

		gotmask = Instantiate (obj, head.transform.position, head.transform.rotation);
		gotmask.transform.parent = head.transform;
		gotmask.transform.localScale = obj.transform.localScale;
		GameManager.me.inweapon = select;

	}
	public void change_mask_moin(){
		if (gotmask != null) {
			Destroy (gotmask);
		}
		// C# % keeps the sign of the left side, hence adding the length. Example: inweapon 0 with
		// 5 masks gives -1, then 4, then 4.
		int select = ((GameManager.me.inweapon -1) % obj_mask.Length + obj_mask.Length) % obj_mask.Length;
		GameObject obj = obj_mask[select];

		gotmask = Instantiate (obj, head.transform.position, head.transform.rotation);
		gotmask.transform.parent = head.transform;
		// Unlike change_mask, the prefab's position and angles are added as an offset to the head
		// pose.
		gotmask.transform.position += obj.transform.position;
		gotmask.transform.eulerAngles += obj.transform.eulerAngles;
		gotmask.transform.localScale = obj.transform.localScale;
		GameManager.me.inweapon = select;

	}

	public void set_mat_random(){
		skin.material = mat [UnityEngine.Random.Range (0, mat.Length)];
	}
	public void set_mat(){		
		skin.material = mat [GameManager.me.inlevel%mat.Length];
	}
	public void set_this_mat(int index){		
		skin.material = mat [index%mat.Length];
	}
	public void change_mat(){
		// Moves the shared inperso index forward, wrapping over mat.
		int select = (GameManager.me.inperso + 1) % mat.Length;
		GameManager.me.inperso = select;
		skin.material = mat [GameManager.me.inperso];
	}

	public void slide_Update(int iam,Slider slid){
		Debug.Log (slid.name+"Slide Update" + iam);
		// The shape index comes from the slider name; the iam argument only goes to the log.
		int s=int.Parse( slid.name);
		skin.SetBlendShapeWeight (s, slid.value); 
		blend [s] = (int)slid.value;
		GameManager.me.custom_skin = blend;
	}

	void Update () {
	}
}
