/*
 * Holds a weapon's tuning values and, once Start has run, the child transform named ShootOrigin,
 * which GetShootOrigin returns.
 */
using UnityEngine;

namespace MelsaVex.VRSystem
{
public class WeaponType : MonoBehaviour 
{

 public SystemEnums.cWeaponStyle weaponStyle=SystemEnums.cWeaponStyle.rifle;
 
 public float dispersionFactor;
 public int buyPrice;
 public float bulletSize=0.09f;
 
 public bool rendererEnabled=true;
 
 public float projectileSpeed=40;
 
 public float projectileDamage=10;
 
 public float timeBetweenShoots=0.1f;
 
 public float numberOfProjectilesPerShoot=1;
 
 public float actualAmmunition=50;

 public float maxAmmunition=300;

 

private Transform ShootOrigin;


 void Start () 
 {
 // Searched once; GetShootOrigin returns null until Start has run.
 ShootOrigin=SystemFunctions.GetTransformInChildsByName(transform,"ShootOrigin"); 
 }

public Transform GetShootOrigin()
{

 return ShootOrigin;
}




}
}
