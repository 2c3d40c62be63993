/*
 * Mission results; MissionStatusType fixes in progress, failed and completed at 0, 1 and 2.
 */
using UnityEngine;

public enum MissionStatus { WIN, FAILED }
public enum MissionStatusType { INPROGRESS = 0, FAILED = 1, COMPLETED = 2}
