// Stand-in for the Unity engine's player loop: the host's one entry. Engine.Frame runs a frame
// (Start, FixedUpdate, Update, coroutines by scaled time, then pending Destroys); Engine.Quit
// sends OnApplicationQuit and saves PlayerPrefs, as the engine does on quit.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		internal sealed class Routine
		{
			internal readonly string name;
			internal readonly IEnumerator body;
			internal float resumeAt;

			internal Routine( string name, IEnumerator body ) { this.name = name; this.body = body; }
		}

		public static void Frame( float seconds )
		{
			Time.unscaledDeltaTime = seconds;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach( Behaviour b in Behaviours() ) {
				if( !b.started && b.isActiveAndEnabled ) {
					b.started = true;
					Send( b, "Start", null );
				}
			}
			// FixedUpdate runs once per Frame call here, whatever the time step or fixedDeltaTime,
			// unlike Unity, which runs it zero or more times per frame to keep pace with
			// fixedDeltaTime.
			foreach( Behaviour b in Behaviours() ) if( b.started && b.isActiveAndEnabled ) Send( b, "FixedUpdate", null );
			foreach( Behaviour b in Behaviours() ) if( b.started && b.isActiveAndEnabled ) Send( b, "Update", null );
			foreach( Behaviour b in Behaviours() ) {
				MonoBehaviour m = b as MonoBehaviour;
				if( m == null || !m.gameObject.activeInHierarchy ) continue;
				foreach( Routine r in m.routines.ToArray() ) {
					if( r.resumeAt <= Time.time && m.routines.Contains( r ) ) Step( m, r );
				}
			}
			FinishDestroys();
		}

		public static void Quit()
		{
			foreach( Behaviour b in Behaviours() ) if( b.isActiveAndEnabled ) Send( b, "OnApplicationQuit", null );
			PlayerPrefs.Save();
		}

		static List<Behaviour> Behaviours()
		{
			List<Behaviour> list = new List<Behaviour>();
			foreach( GameObject go in GameObject.Snapshot() ) {
				foreach( Component c in go.components ) if( c is Behaviour ) list.Add( (Behaviour)c );
			}
			return list;
		}

		internal static void Step( MonoBehaviour owner, Routine r )
		{
			bool more;
			try {
				more = r.body.MoveNext();
			}
			catch( Exception e ) {
				Debug.LogException( e );
				more = false;
			}
			if( !more ) {
				owner.routines.Remove( r );
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			// Any yielded value but WaitForSeconds resumes on the next frame here, so a yielded
			// Coroutine or nested IEnumerator is not waited for, unlike Unity, which waits until
			// it finishes.
			r.resumeAt = Time.time + ( wait != null ? wait.seconds : 0f );
		}

		static void FinishDestroys()
		{
			while( pendingDestroy.Count > 0 ) {
				Object o = pendingDestroy[0];
				pendingDestroy.RemoveAt( 0 );
				DestroyNow( o );
			}
		}

		internal static void DestroyNow( Object o )
		{
			if( o.destroyed ) return;
			GameObject go = o as GameObject;
			if( go == null ) {
				Component c = (Component)o;
				// A component destroyed on its own gets OnDisable here but never OnDestroy, unlike
				// Unity, which also sends OnDestroy to a destroyed MonoBehaviour that had been
				// active.
				if( c is Behaviour && c.enabledState ) Disable( (Behaviour)c );
				c.destroyed = true;
				c.gameObject.components.Remove( c );
				return;
			}
			if( go.activeInHierarchy ) Deactivate( go );
			foreach( Transform child in go.transform ) DestroyNow( child.gameObject );
			foreach( Component c in go.components ) {
				if( c is Behaviour ) Send( c, "OnDestroy", null );
				c.destroyed = true;
			}
			if( go.transform.parent != null ) go.transform.SetParent( null );
			go.destroyed = true;
			GameObject.Forget( go );
		}

		/// <summary>Drops the scene's objects but those kept across loads.</summary>
		internal static void UnloadScene()
		{
			foreach( GameObject go in GameObject.Snapshot() ) {
				if( !go.destroyed && go.transform.parent == null && !go.keep ) DestroyNow( go );
			}
		}

		/// <summary>Sends the messages for a change that made the object active or inactive in the hierarchy.</summary>
		internal static void Switched( GameObject go, bool wasActive )
		{
			bool now = go.activeInHierarchy;
			if( !wasActive && now ) Activate( go );
			else if( wasActive && !now ) Deactivate( go );
		}

		internal static void Activate( GameObject go )
		{
			foreach( Component c in go.components.ToArray() ) Wake( c );
			foreach( Transform child in go.transform ) {
				if( child.gameObject.activeSelf ) Activate( child.gameObject );
			}
		}

		internal static void Deactivate( GameObject go )
		{
			foreach( Component c in go.components.ToArray() ) {
				Behaviour b = c as Behaviour;
				if( b != null && b.enabledState ) Disable( b );
				if( c is MonoBehaviour ) ( (MonoBehaviour)c ).routines.Clear();
			}
			foreach( Transform child in go.transform ) {
				if( child.gameObject.activeSelf ) Deactivate( child.gameObject );
			}
		}

		internal static void Wake( Component c )
		{
			if( c.destroyed || !c.gameObject.activeInHierarchy ) return;
			if( !c.awoken ) {
				c.awoken = true;
				if( c is Behaviour ) Send( c, "Awake", null );
			}
			Behaviour b = c as Behaviour;
			if( b != null && b.enabledSelf && !b.enabledState ) Enable( b );
		}

		internal static void Enable( Behaviour b )
		{
			b.enabledState = true;
			Send( b, "OnEnable", null );
		}

		internal static void Disable( Behaviour b )
		{
			b.enabledState = false;
			Send( b, "OnDisable", null );
		}

		internal static MethodInfo FindMethod( Type type, string name )
		{
			string key = type.FullName + "::" + name;
			lock( methods ) {
				MethodInfo found;
				if( methods.TryGetValue( key, out found ) ) return found;
				for( Type t = type; t != null && found == null; t = t.BaseType ) {
					foreach( MethodInfo m in t.GetMethods( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly ) ) {
						if( m.Name == name && m.GetParameters().Length <= 1 ) { found = m; break; }
					}
				}
				methods[key] = found;
				return found;
			}
		}

		/// <summary>Calls a message by name, as the engine does; what it throws is logged.</summary>
		internal static void Send( Component c, string name, object value )
		{
			MethodInfo m = FindMethod( c.GetType(), name );
			if( m == null || c.destroyed ) return;
			try {
				object result = m.Invoke( c, m.GetParameters().Length == 0 ? null : new object[] { value } );
				if( result is IEnumerator && c is MonoBehaviour ) ( (MonoBehaviour)c ).StartCoroutine( (IEnumerator)result );
			}
			catch( TargetInvocationException e ) {
				Debug.LogException( e.InnerException );
			}
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime;
		public static float unscaledDeltaTime;
		public static float fixedDeltaTime = 0.02f;
		public static float time;
	}
}
