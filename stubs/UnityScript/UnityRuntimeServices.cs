// Stand-in for UnityScript's runtime helpers: enumerate a collection, and write the loop value back into a list.
using System.Collections;

namespace UnityScript.Lang
{
	/// <summary>
	/// Walks lists by index so Update can write a changed loop value into the current slot; null
	/// enumerates nothing.
	/// </summary>
	public static class UnityRuntimeServices
	{
		class ListEnumerator : IEnumerator
		{
			public readonly IList list;
			public int index = -1;
			public ListEnumerator(IList list) { this.list = list; }
			public object Current { get { return list[index]; } }
			public bool MoveNext() { return ++index < list.Count; }
			public void Reset() { index = -1; }
		}

		public static IEnumerator GetEnumerator(object obj)
		{
			if (obj == null) return new object[0].GetEnumerator();
			IList list = obj as IList;
			return list != null ? new ListEnumerator(list) : ((IEnumerable)obj).GetEnumerator();
		}

		public static void Update(IEnumerator e, object newValue)
		{
			ListEnumerator le = e as ListEnumerator;
			if (le != null && le.index >= 0 && le.index < le.list.Count && !Equals(le.list[le.index], newValue) && !le.list.IsReadOnly)
				le.list[le.index] = newValue;
		}
	}
}
