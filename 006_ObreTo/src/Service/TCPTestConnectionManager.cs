/*
 * Keeps one shared list of models, each added at most once. Close disposes every non-null model
 * still in the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObreTo.Model;

namespace ObreTo.Service
{
	class TCPTestConnectionManager
	{
		#region Instance
		private static TCPTestConnectionManager instance;
		private readonly List<BaseModel> listener;
		private TCPTestConnectionManager()
		{
			this.listener = new List<BaseModel>();
		}
		public static TCPTestConnectionManager Instance
		{
			get { return instance ?? (instance = new TCPTestConnectionManager()); }
		}
		#endregion

		#region Method
		public void Add2CheckList(BaseModel bm)
		{
			// Contains guards against duplicates, so a model added twice is disposed only once in
			// Close.
			if (!this.listener.Contains(bm))
			{
				this.listener.Add(bm);
			}
		}

		public void Remove2CheckList(BaseModel bm)
		{
			if (this.listener.Contains(bm))
			{
				this.listener.Remove(bm);
			}
		}

		public void Close()
		{
			if (this.listener.Count > 0)
			{
				// Iterates over an array copy, so the list can change during Dispose calls without
				// breaking the loop.
				foreach (BaseModel bm in this.listener.ToArray())
				{
					if (bm != null)
					{
						bm.Dispose();
					}
				}
			}
		}
		#endregion
	}
}
