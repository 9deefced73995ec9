// Stand-in for the Unity engine's built-in components and services (Camera, Animator, AudioSource,
// AudioClip, SpriteRenderer, ParticleSystem, BoxCollider, Collider2D, Rigidbody2D, Social,
// Analytics, AOT): they keep the state the scripts set, so a host can read it back. Nothing is
// drawn, heard or simulated.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu( string menuName ) { }
	}

	public sealed class Camera : Behaviour
	{
		public Rect rect = new Rect( 0, 0, 1, 1 );
	}

	public sealed class Animator : Behaviour
	{
		readonly Dictionary<string, int> values = new Dictionary<string, int>();
		internal readonly List<string> triggers = new List<string>();

		public void SetBool( string name, bool value ) { values[name] = value ? 1 : 0; }

		public void SetInteger( string name, int value ) { values[name] = value; }

		public void SetTrigger( string name ) { triggers.Add( name ); }

		public bool GetBool( string name ) { return GetInteger( name ) != 0; }

		public int GetInteger( string name )
		{
			int value;
			return values.TryGetValue( name, out value ) ? value : 0;
		}
	}

	public sealed class AudioClip : Object { }

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		bool playing;
		internal readonly List<AudioClip> oneShots = new List<AudioClip>();

		public bool isPlaying { get { return playing; } }

		public void Play() { playing = true; }

		public void Stop() { playing = false; }

		public void PlayOneShot( AudioClip clip ) { oneShots.Add( clip ); }
	}

	public sealed class SpriteRenderer : Component
	{
		public Color color = new Color( 1, 1, 1, 1 );
	}

	public sealed class ParticleSystem : Component
	{
		bool playing;

		public bool isPlaying { get { return playing; } }

		public void Play() { playing = true; }

		public void Stop() { playing = false; }
	}

	public sealed class BoxCollider : Component
	{
		public bool enabled = true;
	}

	public class Collider2D : Behaviour
	{
		public Rigidbody2D attachedRigidbody { get { return GetComponent<Rigidbody2D>(); } }
	}

	public sealed class Rigidbody2D : Component
	{
		public Vector2 velocity;

		/// <summary>A force over one physics step of a unit mass.</summary>
		public void AddForce( Vector2 force )
		{
			velocity = velocity + new Vector2( force.x * Time.fixedDeltaTime, force.y * Time.fixedDeltaTime );
		}
	}

	public static class Social
	{
		internal static readonly Dictionary<string, double> reported = new Dictionary<string, double>();

		public static void ReportProgress( string achievementID, double progress, Action<bool> callback )
		{
			reported[achievementID] = progress;
			// The callback always gets true here; Unity answers through the active social
			// platform, which can report failure.
			if( callback != null ) callback( true );
		}
	}
}

namespace UnityEngine.Analytics
{
	public enum AnalyticsResult { Ok }

	public static class Analytics
	{
		public static AnalyticsResult CustomEvent( string customEventName, IDictionary<string, object> eventData )
		{
			// The event data is ignored and Ok always comes back here, unlike Unity Analytics,
			// which sends the event and can return an error.
			Debug.Log( "Analytics " + customEventName );
			return AnalyticsResult.Ok;
		}
	}
}

namespace AOT
{
	public sealed class MonoPInvokeCallbackAttribute : Attribute
	{
		public MonoPInvokeCallbackAttribute( Type type ) { }
	}
}
