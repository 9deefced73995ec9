using UnityEngine;

namespace Valrinor.Base
{
	/// <summary>
	/// A MonoBehaviour singleton: Instance is the one live T, made on first use on a new
	/// GameObject named after T that is kept across level loads. Worker threads read it too.
	/// </summary>
	public class NZSingletonGO<T> : MonoBehaviour where T : MonoBehaviour
	{
		private static T _instance;
		private static readonly object _lock = new object();

		static public T Instance
		{
			get {
				lock( _lock ) {
					if( _instance == null ) {
						_instance = FindObjectOfType<T>();
					}
					if( _instance == null ) {
						GameObject go = new GameObject( typeof( T ).Name );
						DontDestroyOnLoad( go );
						_instance = go.AddComponent<T>();
					}
					return _instance;
				}
			}
		}
	}
}
