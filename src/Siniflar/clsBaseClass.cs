/*
 * Adds a one-time dispose flag on top of BusinessObjectBase. After Dispose, repeated calls return
 * at once and the finalizer is suppressed.
 */
using System;
using GalneNor.General;

namespace GalneNor.Siniflar
{
	public class clsBaseClass : BusinessObjectBase, IDisposable
	{
		private bool disposed = false;

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposed) return;
			disposed = true;
		}

		~clsBaseClass()
		{
			Dispose(false);
		}
	}
}
