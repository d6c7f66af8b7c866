using UnityEngine;

/// <summary>
/// Script that should be placed on attachment points. It will attach the appropriate prefab to it based on the parameters.
/// </summary>

[AddComponentMenu("NGUI/Examples/Item Attachment Point")]
public class InvAttachmentPoint : MonoBehaviour
{
	public InvBaseItem.Slot slot = InvBaseItem.Slot.None;

	GameObject mPrefab;
	GameObject mChild;

	public GameObject Attach (GameObject prefab)
	{
		// Passing the current prefab again keeps the existing child instead of rebuilding it.
		if (mPrefab != prefab)
		{
			mPrefab = prefab;

			// The old child is removed before any new one is made.
			if (mChild != null) Destroy(mChild);

			if (mPrefab != null)
			{
				var t = transform;
				mChild = Instantiate(mPrefab, t.position, t.rotation) as GameObject;
				var child = mChild.transform;
				// After parenting, the local transform is reset so the model sits exactly on the
				// point at unit scale.
				child.parent = t;
				child.localPosition = Vector3.zero;
				child.localRotation = Quaternion.identity;
				child.localScale = Vector3.one;
			}
		}
		return mChild;
	}
}
