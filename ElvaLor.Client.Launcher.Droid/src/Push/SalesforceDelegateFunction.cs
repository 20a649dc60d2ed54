/*
 * Wraps a .NET action as a Kotlin single-argument function. The argument is cast to T and passed
 * to the action, and null is returned.
 */
using System;
using Android.Runtime;
using Java.Lang;
using Kotlin.Jvm.Functions;

namespace ElvaLor.Client.Launcher.Droid.Push
{
	internal class SalesforceDelegateFunction<T> : Java.Lang.Object, IFunction1
	{
		private readonly Action<T> action;

		public SalesforceDelegateFunction(Action<T> action)
		{
			this.action = action;
		}

		public Java.Lang.Object Invoke(Java.Lang.Object p0)
		{
			action((T)(object)p0);
			return null;
		}
	}
}
