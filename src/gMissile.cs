using UnityEngine;

/// <summary>
/// gWeapon's missile: flies forward at speed; with homming it turns toward the nearest info that
/// is not its shooter's. The first info it touches that is not its shooter's takes the hit and
/// the missile goes (gWeapon destroys it after 5 s anyway).
/// </summary>
public class gMissile : MonoBehaviour
{
	public float speed = 10;
	public int atk = 1;
	public GameObject obj;		// the gWeapon that fired
	public bool homming;
	public info mono;			// the shooter's info

	private info cible;
	private bool touched;

	void Update()
	{
		if (homming)
		{
			if (cible == null || cible.dead)
			{
				cible = proche();
			}
			if (cible != null)
			{
				Vector3 dir = cible.transform.position - transform.position;
				if (dir != Vector3.zero)
				{
					transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(dir), Time.deltaTime * 5f);
				}
			}
		}
		transform.position += transform.forward * speed * Time.deltaTime;
	}

	bool mine(info i)
	{
		if (i == mono)
			return true;
		return obj != null && i.transform.root == obj.transform.root;
	}

	info proche()
	{
		info best = null;
		float dist = Mathf.Infinity;
		foreach (info i in FindObjectsOfType<info>())
		{
			if (i.dead || mine(i))
				continue;
			float d = Vector3.Distance(i.transform.position, transform.position);
			if (d < dist)
			{
				dist = d;
				best = i;
			}
		}
		return best;
	}

	void touch(GameObject other)
	{
		info target = other.transform.root.GetComponentInChildren<info>();
		if (touched || target == null || mine(target))
			return;
		touched = true;
		if (mono != null)
		{
			target.takedmg(mono);
		}
		else
		{
			// No shooter info: the missile's own atk is taken off.
			target.life -= atk;
			target.check_if_life();
		}
		Destroy(gameObject);
	}

	void OnTriggerEnter(Collider other)
	{
		touch(other.gameObject);
	}

	void OnCollisionEnter(Collision collision)
	{
		touch(collision.gameObject);
	}
}
