// Stand-in for the InternetReachabilityVerifier plug-in: the one in the scene, whose status its
// host sets. Nothing is checked on the network.
using UnityEngine;

public class InternetReachabilityVerifier : MonoBehaviour
{
	public enum Status { Offline, PendingVerification, Error, Mismatch, NetVerified }

	static InternetReachabilityVerifier instance;

	public Status status = Status.PendingVerification;

	/// <summary>The one in the scene, or null when there is none.</summary>
	public static InternetReachabilityVerifier Instance { get { return instance; } }

	void Awake()
	{
		instance = this;
	}
}
