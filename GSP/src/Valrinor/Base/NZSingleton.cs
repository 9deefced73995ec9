/*
 * Shares one instance of T, made by its parameterless constructor, through Instance.
 */
namespace Valrinor.Base
{
	public class NZSingleton<T> where T : class, new()
	{
		protected NZSingleton() { }

		private class Nested
		{
			static internal readonly T instance = new T();
		}

		static public T Instance
		{
			get {
				return Nested.instance;
			}
		}
	}
}
