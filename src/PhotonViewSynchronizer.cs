/*
 * Photon view sync modes and which parts of a transform or rigidbody get serialized.
 */
using UnityEngine;

public enum ViewSynchronization { Off, ReliableDeltaCompressed, Unreliable }

public enum OnSerializeTransform { OnlyPosition, OnlyRotation, OnlyScale, PositionAndRotation, All }

public enum OnSerializeRigidBody { OnlyVelocity, OnlyAngularVelocity, All }
