// Stand-in for the Unity engine (UnityEngine): the objects of a scene, their components and the
// engine's messages, kept in memory and driven by Engine.Frame. No rendering, physics or assets.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string _name = "";
		internal bool destroyed;

		public virtual string name
		{
			get { return _name; }
			set { _name = value; }
		}

		public static bool operator ==( Object x, Object y )
		{
			bool xNull = (object)x == null || x.destroyed;
			bool yNull = (object)y == null || y.destroyed;
			if( xNull || yNull ) return xNull && yNull;
			return ReferenceEquals( x, y );
		}

		public static bool operator !=( Object x, Object y ) { return !( x == y ); }

		public static implicit operator bool( Object o ) { return o != null; }

		public override bool Equals( object other ) { return other is Object ? this == (Object)other : base.Equals( other ); }

		public override int GetHashCode() { return base.GetHashCode(); }

		public static T Instantiate<T>( T original ) where T : Object
		{
			return (T)Instantiate( (Object)original );
		}

		/// <summary>
		/// Clones a GameObject (or a component's GameObject) with its children and components;
		/// fields that pointed inside the original point at the clone's own objects.
		/// </summary>
		public static Object Instantiate( Object original )
		{
			GameObject source = original is Component ? ( (Component)original ).gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject clone = CloneTree( source, null, map );
			foreach( KeyValuePair<Object, Object> pair in map ) {
				if( pair.Key is Component && !( pair.Key is Transform ) ) CopyFields( (Component)pair.Key, (Component)pair.Value, map );
			}
			if( clone.activeInHierarchy ) Engine.Activate( clone );
			return map[original];
		}

		static GameObject CloneTree( GameObject source, Transform parent, Dictionary<Object, Object> map )
		{
			GameObject clone = new GameObject( source.name + ( parent == null ? "(Clone)" : "" ), source.activeSelf );
			map[source] = clone;
			map[source.transform] = clone.transform;
			clone.transform.position = source.transform.position;
			clone.transform.rotation = source.transform.rotation;
			if( parent != null ) clone.transform.SetParent( parent );
			foreach( Component c in source.components ) {
				if( c is Transform || c.destroyed ) continue;
				Component copy = (Component)Activator.CreateInstance( c.GetType(), true );
				copy.gameObject = clone;
				clone.components.Add( copy );
				map[c] = copy;
			}
			foreach( Transform child in source.transform ) CloneTree( child.gameObject, clone.transform, map );
			return clone;
		}

		static void CopyFields( Component from, Component to, Dictionary<Object, Object> map )
		{
			for( Type t = from.GetType(); t != typeof( Object ); t = t.BaseType ) {
				if( t == typeof( Component ) || t == typeof( Behaviour ) || t == typeof( MonoBehaviour ) ) continue;
				// Every instance field, private ones included, is copied here, unlike Unity, which
				// clones only serialized fields and leaves the rest at their defaults.
				foreach( FieldInfo f in t.GetFields( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly ) ) {
					f.SetValue( to, Remap( f.GetValue( from ), map ) );
				}
			}
			if( from is Behaviour ) ( (Behaviour)to ).enabledSelf = ( (Behaviour)from ).enabledSelf;
		}

		static object Remap( object value, Dictionary<Object, Object> map )
		{
			Object o = value as Object;
			if( o != null && map.ContainsKey( o ) ) return map[o];
			// Only arrays get element-wise copies here; a List field ends up as the same list
			// object in original and clone, unlike Unity, which gives the clone its own copy of a
			// serialized list.
			Array array = value as Array;
			if( array != null ) {
				Array copy = (Array)array.Clone();
				for( int i = 0; i < copy.Length; i++ ) copy.SetValue( Remap( copy.GetValue( i ), map ), i );
				return copy;
			}
			return value;
		}

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy( Object obj )
		{
			if( (object)obj != null ) Engine.pendingDestroy.Add( obj );
		}

		public static void DontDestroyOnLoad( Object obj )
		{
			GameObject go = obj is Component ? ( (Component)obj ).gameObject : obj as GameObject;
			if( go != null ) go.keep = true;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach( GameObject go in GameObject.Snapshot() ) {
				if( !go.activeInHierarchy ) continue;
				foreach( Component c in go.components ) {
					if( c is T && !c.destroyed ) return (T)(Object)c;
				}
			}
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal bool keep;
		bool _activeSelf;
		readonly Transform _transform;

		public GameObject() : this( "New Game Object" ) { }

		public GameObject( string name ) : this( name, true ) { }

		internal GameObject( string name, bool active )
		{
			this.name = name;
			_activeSelf = active;
			_transform = new Transform();
			_transform.gameObject = this;
			components.Add( _transform );
			lock( all ) all.Add( this );
		}

		internal static List<GameObject> Snapshot()
		{
			lock( all ) return new List<GameObject>( all );
		}

		internal static void Forget( GameObject go )
		{
			lock( all ) all.Remove( go );
		}

		public Transform transform { get { return _transform; } }

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return _activeSelf; } }

		public bool activeInHierarchy
		{
			get { return !destroyed && _activeSelf && ( _transform.parent == null || _transform.parent.gameObject.activeInHierarchy ); }
		}

		public void SetActive( bool value )
		{
			if( _activeSelf == value ) return;
			bool was = activeInHierarchy;
			_activeSelf = value;
			Engine.Switched( this, was );
		}

		public T GetComponent<T>()
		{
			foreach( Component c in components ) {
				if( c is T && !c.destroyed ) return (T)(object)c;
			}
			return default( T );
		}

		public T AddComponent<T>() where T : Component
		{
			T c = (T)Activator.CreateInstance( typeof( T ), true );
			c.gameObject = this;
			components.Add( c );
			if( activeInHierarchy ) Engine.Wake( c );
			return c;
		}

		/// <summary>Active objects only.</summary>
		public static GameObject Find( string name )
		{
			foreach( GameObject go in Snapshot() ) {
				// The name is compared whole here, unlike Unity, where a name containing '/' is
				// walked as a path of children.
				if( go.name == name && go.activeInHierarchy ) return go;
			}
			return null;
		}

		public void SendMessage( string methodName )
		{
			SendMessage( methodName, null );
		}

		public void SendMessage( string methodName, object value )
		{
			// A message no behaviour answers is dropped silently here, unlike Unity, whose default
			// SendMessage logs an error when there is no receiver.
			foreach( Component c in components.ToArray() ) {
				if( c is Behaviour ) Engine.Send( c, methodName, value );
			}
		}
	}

	public class Component : Object
	{
		internal GameObject gameObject_;
		internal bool awoken, enabledState, started;

		public GameObject gameObject
		{
			get { return gameObject_; }
			internal set { gameObject_ = value; }
		}

		public Transform transform { get { return gameObject_.transform; } }

		public override string name
		{
			get { return gameObject_.name; }
			set { gameObject_.name = value; }
		}

		public T GetComponent<T>() { return gameObject_.GetComponent<T>(); }

		public void SendMessage( string methodName, object value = null ) { gameObject_.SendMessage( methodName, value ); }
	}

	public class Behaviour : Component
	{
		internal bool enabledSelf = true;

		public bool enabled
		{
			get { return enabledSelf; }
			set {
				if( enabledSelf == value ) return;
				enabledSelf = value;
				if( awoken && gameObject.activeInHierarchy ) {
					if( value ) Engine.Enable( this );
					else Engine.Disable( this );
				}
			}
		}

		internal bool isActiveAndEnabled { get { return enabledSelf && !destroyed && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal readonly List<Engine.Routine> routines = new List<Engine.Routine>();

		public Coroutine StartCoroutine( string methodName )
		{
			MethodInfo m = Engine.FindMethod( GetType(), methodName );
			return StartCoroutine( methodName, (IEnumerator)m.Invoke( this, null ) );
		}

		public Coroutine StartCoroutine( IEnumerator routine )
		{
			return StartCoroutine( null, routine );
		}

		Coroutine StartCoroutine( string methodName, IEnumerator routine )
		{
			// The coroutine starts even when the object is inactive here, unlike Unity, which
			// refuses with an error on an inactive GameObject.
			Engine.Routine r = new Engine.Routine( methodName, routine );
			routines.Add( r );
			Engine.Step( this, r );
			return new Coroutine();
		}

		public void StopCoroutine( string methodName )
		{
			routines.RemoveAll( r => r.name == methodName );
		}
	}

	public sealed class Transform : Component, IEnumerable
	{
		Transform _parent;
		readonly List<Transform> children = new List<Transform>();

		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public Transform parent
		{
			get { return _parent; }
			set { SetParent( value ); }
		}

		public void SetParent( Transform newParent )
		{
			bool was = gameObject.activeInHierarchy;
			if( _parent != null ) _parent.children.Remove( this );
			_parent = newParent;
			if( newParent != null ) newParent.children.Add( this );
			Engine.Switched( gameObject, was );
		}

		public IEnumerator GetEnumerator()
		{
			return new List<Transform>( children ).GetEnumerator();
		}
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds( float seconds ) { this.seconds = seconds; }
	}

	public class TextAsset : Object
	{
		readonly byte[] _bytes;

		public TextAsset( string text ) { _bytes = System.Text.Encoding.UTF8.GetBytes( text ); }

		public byte[] bytes { get { return _bytes; } }
	}

	public static class Debug
	{
		public static void Log( object message ) { Console.WriteLine( message ); }

		public static void LogWarning( object message ) { Console.WriteLine( "Warning: " + message ); }

		public static void LogError( object message ) { Console.Error.WriteLine( "Error: " + message ); }

		public static void LogException( Exception exception ) { Console.Error.WriteLine( exception ); }
	}
}
