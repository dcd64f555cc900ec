/*
 * Randomizes one character's material, size, move animation and NavMeshAgent speed, and scores how
 * many other fast_hit objects in the scene match it. Start applies all four changes before ready
 * is set, so they play no sound and skip check_all. Later changes come through hitme or direct
 * calls. When every object matches on both material and scale, easy.me.score doubles and the round
 * ends as a win.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class fast_hit : MonoBehaviour
{
	public Material[] mat;
	public Basic_anim bb;
	public SkinnedMeshRenderer skin;
	public Animator meca;
	public UnityEngine.NavMeshAgent nav;
	public int a;
	public int b;
	public int c;
	public int z;
	public bool ready;

	// Use this for initialization
	IEnumerator Start()
	{

		skin = gameObject.GetComponentInChildren<SkinnedMeshRenderer>();
		bb = gameObject.GetComponent<Basic_anim>();
		meca = gameObject.GetComponentInChildren<Animator>();
		nav = gameObject.GetComponentInChildren<UnityEngine.NavMeshAgent>();
		change_mat();
		rand_scale();
		rand_move();
		rand_speed();
		yield return new WaitForSeconds(1.5f);
		ready = true;

	}
	// Update is called once per frame
	void Update()
	{

	}

	public void change_mat()
	{
		int iam = Random.Range(0, mat.Length);
		skin.material = mat[iam];
		a = iam;
		if (ready)
			easy.me.son_best.Play();
		check_all();
	}
	public void rand_scale()
	{
		// Integer Random.Range excludes the top value, so z is 1 to 4 and the uniform scale is 1.5
		// to 3.
		int iam = Random.Range(1, 5);
		z = iam;
		transform.localScale = new Vector3(iam * 0.5f + 1, iam * 0.5f + 1, iam * 0.5f + 1);
		if (ready)
			easy.me.son_bonus.Play();
		check_all();
	}

	public void rand_move()
	{
		// b is 1 or 2, which plays state up.1 or up.2.
		int iam = Random.Range(1, 3);
		meca.Play("up." + iam);
		if (ready)
			easy.me.son_push_bonus.Play();
		b = iam;
		check_all();
	}

	public void rand_speed()
	{
		if (ready)
			easy.me.son_take_bonus.Play();
		// c is 1 to 4: 1 gives speed 3, 2 and 3 give 9, and 4 leaves the speed as it was.
		int iam = Random.Range(1, 5);
		c = iam;
		if (iam == 1)
		{
			nav.speed = 3;
		}
		else if (iam == 2)
		{
			nav.speed = 9;
		}
		else if (iam == 3)
		{
			nav.speed = 9;
		}
		check_all();
	}

	/// <summary>
	/// Each other object that shares this one's scale or material adds 10 points. total0 reaches 2
	/// only if both match counts equal array.Length - 1; e.g. with three objects, ca and cd must
	/// both be 2.
	/// </summary>
	public void check_all()
	{
		if (!ready)
			return;
		fast_hit[] array = FindObjectsOfType<fast_hit>();
		int ca = 0;
		int cb = 0;
		int cc = 0;
		int cd = 0;
		foreach (fast_hit f in array)
		{
			if (f != this)
			{
				if (a == f.a)
				{
					ca++;
				}
				if (b == f.b)
				{
					cb++;
				}
				if (c == f.c)
				{
					cc++;
				}
				if (z == f.z)
				{
					cd++;
				}
			}
		}
		easy.me.score += cd * 10;
		easy.me.score += ca * 10;
		int total0 = 0;
		if (ca + 1 == array.Length)
			total0++;
		else
			total0 = 0;
		if (cd + 1 == array.Length)
			total0++;
		else
			total0 = 0;
		Debug.Log(cd + "zz " + array.Length);
		if (total0 == 2)
		{
			easy.me.score *= 2;
			easy.me.youwin = true;
			easy.me.finish();
		}
	}

	public void hitme(int iam)
	{
		Debug.Log("hitby" + iam);
		// Hit kind 2 changes the material and 4 changes the scale; any other value does nothing.
		switch (iam)
		{
			case 2:
				change_mat();
				break;
			case 4:
				rand_scale();
				break;
		}
	}
}
