// Stand-in for Unity's maths types, as far as this project calls them; System.Numerics does the work.
using System;
using N=System.Numerics;

namespace UnityEngine
{
public struct Vector2
{
 public float x,y;
 public Vector2(float x,float y){this.x=x; this.y=y;}
}

public struct Vector3
{
 public float x,y,z;
 public Vector3(float x,float y,float z){this.x=x; this.y=y; this.z=z;}

 public static Vector3 up{get{return new Vector3(0,1,0);}}
 public static Vector3 right{get{return new Vector3(1,0,0);}}
 public static float Distance(Vector3 a,Vector3 b){return N.Vector3.Distance(a,b);}
 public static Vector3 operator+(Vector3 a,Vector3 b){return (N.Vector3)a+(N.Vector3)b;}
 public static Vector3 operator-(Vector3 a,Vector3 b){return (N.Vector3)a-(N.Vector3)b;}
 public static Vector3 operator-(Vector3 a){return -(N.Vector3)a;}
 public static implicit operator N.Vector3(Vector3 v){return new N.Vector3(v.x,v.y,v.z);}
 public static implicit operator Vector3(N.Vector3 v){return new Vector3(v.X,v.Y,v.Z);}
 /// <summary>
 /// Prints up to two decimals and no spaces, as (1,0,2), which the tests compare against; Unity's
 /// own text has fixed decimals and a space after each comma.
 /// </summary>
 public override string ToString(){return FormattableString.Invariant($"({x:0.##},{y:0.##},{z:0.##})");}
}

/// <summary>A rotation; eulerAngles are degrees 0..360, applied z, then x, then y, as Unity does.</summary>
public struct Quaternion
{
 private N.Quaternion value;
 private Quaternion(N.Quaternion value){this.value=value;}

 public static Quaternion identity{get{return new Quaternion(N.Quaternion.Identity);}}

 public static Quaternion AngleAxis(float angle,Vector3 axis)
 {
 return new Quaternion(N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis),angle*MathF.PI/180));
 }

 public static Quaternion Inverse(Quaternion q){return new Quaternion(N.Quaternion.Inverse(q.value));}

 public static Quaternion FromToRotation(Vector3 from,Vector3 to)
 {
 N.Vector3 a=N.Vector3.Normalize(from),b=N.Vector3.Normalize(to),axis=N.Vector3.Cross(a,b);
 float angle=MathF.Acos(Math.Clamp(N.Vector3.Dot(a,b),-1,1))*180/MathF.PI;
 if(axis.Length()<1e-6f){axis=MathF.Abs(a.X)<0.9f ? N.Vector3.Cross(a,N.Vector3.UnitX) : N.Vector3.Cross(a,N.Vector3.UnitY);}
 return AngleAxis(angle,axis);
 }

 /// <summary>t is clamped to 0..1, as in Unity.</summary>
 public static Quaternion Slerp(Quaternion a,Quaternion b,float t)
 {
 return new Quaternion(N.Quaternion.Slerp(a.value,b.value,Math.Clamp(t,0,1)));
 }

 public static Quaternion operator*(Quaternion a,Quaternion b){return new Quaternion(a.value*b.value);}
 public static Vector3 operator*(Quaternion q,Vector3 v){return N.Vector3.Transform(v,q.value);}

 public Vector3 eulerAngles
 {
 get
 {
  N.Quaternion q=value;
  float x=MathF.Asin(Math.Clamp(-2*(q.Y*q.Z-q.W*q.X),-1,1));
  float y=MathF.Atan2(2*(q.X*q.Z+q.W*q.Y),1-2*(q.X*q.X+q.Y*q.Y));
  float z=MathF.Atan2(2*(q.X*q.Y+q.W*q.Z),1-2*(q.X*q.X+q.Z*q.Z));
  return new Vector3(Degrees(x),Degrees(y),Degrees(z));
 }
 set
 {
  this=AngleAxis(value.y,Vector3.up)*AngleAxis(value.x,Vector3.right)*AngleAxis(value.z,new Vector3(0,0,1));
 }
 }

 private static float Degrees(float radians){return (radians*180/MathF.PI%360+360)%360;}
}

public static class Mathf
{
 public static float Clamp(float value,float min,float max){return value<min ? min : value>max ? max : value;}
}

public static class Random
{
 // A fixed seed, so that a run can be repeated.
 private static readonly System.Random random=new System.Random(0);
 /// <summary>
 /// As in Unity, max is excluded, but the sequence comes from System.Random and differs from
 /// Unity's.
 /// </summary>
 public static int Range(int min,int max){return random.Next(min,max);}
}
}
