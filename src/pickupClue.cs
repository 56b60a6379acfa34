/*
 * Handles picking up two radios, three torches and a key. Each frame it measures the distance to
 * every pickup. When a pickup is active, within range and E is pressed, it hides that pickup by
 * tag and sets a flag: itemPickedUp for the radios, TorchLight for the torches and keyget for the
 * key. The range is 3 units, except for the third torch, which allows 6.
 */
using UnityEngine;

public class pickupClue : MonoBehaviour
{
	public float Insanity;

	public bool _itemPickedUp;

	public bool keyget;

	public bool TargetVisible;

	public bool HoldingItem;

	public bool TorchLight = true;

	public GameObject torchonground;

	public GameObject torchonground2;

	public GameObject torchonground3;

	public GameObject Radiopickup;

	public GameObject Radiopickup2;

	public GameObject key;

	/// <summary>
	/// Setting the property rather than the field writes a log line on every assignment, even when
	/// the value does not change.
	/// </summary>
	public bool itemPickedUp
	{
		get
		{
			return this._itemPickedUp;
		}
		set
		{
			this._itemPickedUp = value;
			Debug.Log("i have picked up radio");
		}
	}

	private void Start()
	{
	}

	private void Update()
	{
		// Distances are taken even for hidden pickups; the activeInHierarchy checks below decide
		// whether they count.
		float torchDistance = Vector3.Distance(this.torchonground.transform.position, base.transform.position);
		float torchDistance2 = Vector3.Distance(this.torchonground2.transform.position, base.transform.position);
		float torchDistance3 = Vector3.Distance(this.torchonground3.transform.position, base.transform.position);
		float radioDistance = Vector3.Distance(this.Radiopickup.transform.position, base.transform.position);
		float radioDistance2 = Vector3.Distance(this.Radiopickup2.transform.position, base.transform.position);
		float keyDistance = Vector3.Distance(this.key.transform.position, base.transform.position);
		Debug.Log("grabbing items distances");
		if (radioDistance <= 3f && this.Radiopickup.activeInHierarchy)
		{
			Debug.Log("near radio");
			if (Input.GetKeyDown("e"))
			{
				this.itemPickedUp = true;
				Debug.Log("cluepicked up");
				// The object disabled is found by tag, not by the field measured above, so tag and
				// field must be the same object. The tag finds nothing once it is hidden, so each
				// item is checked only while its field's object is active.
				GameObject.FindWithTag("RadioItem1").SetActive(false);
			}
		}
		// The checks are independent, so one E press can collect every pickup within range in the
		// same frame.
		if (radioDistance2 <= 3f && this.Radiopickup2.activeInHierarchy && Input.GetKeyDown("e"))
		{
			this.itemPickedUp = true;
			Debug.Log("cluepicked up");
			GameObject.FindWithTag("RadioItem2").SetActive(false);
		}
		if (torchDistance <= 3f && this.torchonground.activeInHierarchy)
		{
			Debug.Log("near torch");
			if (Input.GetKeyDown("e"))
			{
				Debug.Log("hit the torch");
				this.TorchLight = true;
				GameObject.FindWithTag("torchpickup").SetActive(false);
			}
		}
		if (torchDistance2 <= 3f && this.torchonground2.activeInHierarchy)
		{
			Debug.Log("near torch2");
			if (Input.GetKeyDown("e"))
			{
				this.TorchLight = true;
				GameObject.FindWithTag("torchonground2").SetActive(false);
			}
		}
		// The third torch uses twice the usual radius.
		if (torchDistance3 <= 6f && this.torchonground3.activeInHierarchy)
		{
			Debug.Log("near torch3");
			if (Input.GetKeyDown("e"))
			{
				this.TorchLight = true;
				GameObject.FindWithTag("torchonground3").SetActive(false);
			}
		}
		// keyget is only ever set to true here; nothing in this script clears it.
		if (keyDistance <= 3f && this.key.activeInHierarchy && Input.GetKeyDown("e"))
		{
			this.keyget = true;
			Debug.Log("Key picked up");
			GameObject.FindWithTag("ItemKey").SetActive(false);
		}
	}
}
