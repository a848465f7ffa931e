// Stand-in for Unity's Transform: local position, z rotation and scale under a parent; the world
// values are worked out through the parents, so children follow them.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Quaternion localRotation;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get => parentTransform;
			set => SetParent(value);
		}

		Vector3 ParentScale => parent == null ? Vector3.one : parent.lossyScale;
		public Vector3 lossyScale => Vector3.Scale(ParentScale, localScale);

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, localPosition);
			set => localPosition = parent == null ? value : Vector3.Scale(Quaternion.Inverse(parent.rotation) * (value - parent.position), Vector3.Inverse(parent.lossyScale));
		}

		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		public Vector3 eulerAngles
		{
			get => rotation.eulerAngles;
			set => rotation = Quaternion.Euler(value.x, value.y, value.z);
		}

		// Keeps the world position, rotation and scale, as Unity's SetParent does by default.
		public void SetParent(Transform newParent)
		{
			Vector3 worldPosition = position, worldScale = lossyScale;
			Quaternion worldRotation = rotation;
			parentTransform?.children.Remove(this);
			parentTransform = newParent;
			newParent?.children.Add(this);
			position = worldPosition;
			rotation = worldRotation;
			localScale = Vector3.Scale(worldScale, Vector3.Inverse(ParentScale));
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public Transform Find(string name) => children.FirstOrDefault(c => c.gameObject.name == name);

		public void Translate(float x, float y, float z) => position += rotation * new Vector3(x, y, z);

		internal IEnumerable<Transform> Tree() => new[] { this }.Concat(children.ToArray().SelectMany(c => c.Tree()));
	}
}
