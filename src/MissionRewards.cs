// A newly earned achievement returned by updateMission (server JSON); no member is read by the scripts yet.
using UnityEngine;

public class MissionRewards{
}
