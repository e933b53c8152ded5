/*
 * Wraps a List<D> in a small list API: Add keeps at most one equal copy by moving a repeated value
 * to the end, and Add, Insert and Get report failures to LogManager instead of throwing.
 * Subclasses work on the same list through the protected LoadedDatas field, which the constructor
 * fills before any other call.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Landevik.Common.Log;

namespace Landevik.Common.Data
{
	/// <!--
	/// Manage conformed datas
	/// -->
	[ClassInterface(ClassInterfaceType.None)]
	public class ListManager<D>
	{
		#region Properties
		public int Count {
			get {
				return LoadedDatas.Count;
			}
		}

		#endregion

		#region Protected members
		protected List<D> LoadedDatas = null;
		#endregion

		/// <!--
		/// Construct the list manager
		/// -->
		public ListManager()
		{
			LoadedDatas = new List<D>();
		}

		/// <!--
		/// Test if element exists in the list, not using Find(index)
		/// -->
		public bool Exists(D val)
		{
			return LoadedDatas.Contains(val);
		}

		/// <!--
		/// Add element
		/// -->
		public virtual void Add(D val)
		{
			try {
				// Equality comes from D's Equals through Contains, so adding b to [a, b, c] gives
				// [a, c, b].
				if (Exists(val))
					LoadedDatas.Remove(val);
				LoadedDatas.Add(val);
			}
			catch(Exception e) {
				LogManager.GetInstance(LogManager.DEFAULT_KEY).SetError("ListManager::Add", "Can't add data : " + e.ToString());
			}
		}

		/// <!--
		/// Insert element
		/// -->
		public virtual void Insert(int offset, D val)
		{
			try {
				// Valid offsets run from 0 to Count, where Count appends, and no duplicate check
				// is made here.
				LoadedDatas.Insert(offset, val);
			}
			catch(Exception e) {
				LogManager.GetInstance(LogManager.DEFAULT_KEY).SetError("ListManager::Insert", "Can't add data : " + e.ToString());
			}
		}

		/// <!--
		/// Retreive element or default value if not found
		/// -->
		public virtual D Get(int idx)
		{
			try {
				// An out-of-range index is logged and falls through to default(D), so Get(5) on
				// three items returns null for reference types.
				return LoadedDatas[idx];
			}
			catch(Exception e) {
				LogManager.GetInstance(LogManager.DEFAULT_KEY).SetError("DataManager::Get", "Can't retreive data @" + idx + ": " + e.ToString());
			}
			return default(D);
		}

		/// <!--
		/// Remove an element
		/// -->
		public virtual void RemoveAt(int offset)
		{
			LoadedDatas.RemoveAt(offset);
		}

		public virtual void RemoveRange(int index, int count)
		{
			LoadedDatas.RemoveRange(index, count);
		}

		public virtual void CopyTo(D[] array)
		{
			LoadedDatas.CopyTo(array);
		}

		/// <!--
		/// Remove all elements
		/// -->
		public void Clear()
		{
			LoadedDatas.Clear();
		}
	}
}
