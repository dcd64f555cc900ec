/*
 * Plays one DOTween animation on this object, chosen in the inspector. Start calls the method
 * whose name matches the selected Do value, after a delay of `after` seconds. Each method builds a
 * fresh Sequence, plays it, and loops it `loop` times; the default of -1 means endless looping in
 * DOTween. shake is the exception and always runs once.
 */
using DG.Tweening;
using UnityEngine;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine.UI;

public class HotEnable : MonoBehaviour {

	[SerializeField]
	public enum Do {scale,move,fade,movefrom,rotation,shake};
	public Do me;
	public Vector3 move_to;
	public float after;
	public float Speed = 0.5f;
	public int loop =-1;

	// Use this for initialization
	void Start () {
		Invoke(me.ToString (),after);
	}

	public void scale() {
		DOTween.Init();
		Sequence m_Sequence = DOTween.Sequence();
		m_Sequence.Append(transform.DOPunchScale(move_to, 2,1,1));
		m_Sequence.SetLoops(loop);
		m_Sequence.Play();
	}
	public void shake() {
		DOTween.Init();
		Sequence m_Sequence = DOTween.Sequence();
		m_Sequence. Append(transform.DOShakePosition(0.75f,new Vector3(0.5f,1f,0.5f),10,30,false));
		m_Sequence.SetEase(DG.Tweening.Ease.InOutBounce);
		m_Sequence.SetLoops(1);
		m_Sequence.Play();
	}

	public void move() {
		DOTween.Init();
		Sequence m_Sequence = DOTween.Sequence();
		m_Sequence. Append(transform.DOMove(move_to, Speed));
		m_Sequence.SetLoops(loop);
		m_Sequence.Play();
	}
	/// <summary>
	/// The object jumps instantly to its current position plus move_to, then slides back. For
	/// example, from (0,0,0) with move_to (5,0,0), it snaps to (5,0,0) and tweens back to the
	/// origin over Speed seconds.
	/// </summary>
	public void movefrom() {
		Vector3 v1 = transform.position;
		Vector3 v2 = v1+move_to;
		DOTween.Init();
		Sequence m_Sequence = DOTween.Sequence();
		m_Sequence.Append(transform.DOMove(v2,0,true));
		m_Sequence. Append(transform.DOMove(v1, Speed,true));
		m_Sequence.SetLoops(loop);
		m_Sequence.Play();
	}
	public void fade() {
		// The Image is first made transparent black with no duration, so it then fades up to
		// opaque white.
		Color c = new Color(0,0,0,0);
		GetComponent<Image>().DOColor(c,0);
			DOTween.Init();
			Sequence m_Sequence = DOTween.Sequence();
		m_Sequence.Append(GetComponent<Image>().DOColor(new Color(1,1,1,1),Speed));
			m_Sequence.SetLoops(loop);
			m_Sequence.Play();
	}
	public void rotation() {
		// LocalAxisAdd adds a full turn around the local Y axis over three seconds, so looping
		// keeps it spinning.
		Vector3 vv = new Vector3(0,360,0);
		DOTween.Init();
		Sequence m_Sequence = DOTween.Sequence();
		m_Sequence.Append(transform.DORotate(vv, 3,RotateMode.LocalAxisAdd));
		m_Sequence.SetLoops(loop);
		m_Sequence.Play();
	}
}
