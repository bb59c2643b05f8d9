/*
 * Holds a position and whether it was found, both set only by the constructor. GetWaypoint returns
 * one, with a zero position when nothing is found.
 */
using GTA;
using GTA.Math;
using GTA.Native;

namespace GTAV_Functions
{
  public class Waypoint
  {
    protected Vector3 _Position;
    private bool _Found;
    public Vector3 Position
    {
      get
      {
        return _Position;
      }
      set
      {
      }
    }

    public bool Found
    {
      get
      {
        return _Found;
      }
    }

    public Waypoint(Vector3 p, bool f)
    {
      _Position = p;
      _Found = f;
    }
  }
}
