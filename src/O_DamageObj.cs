/*
 * A serializable damage payload: amount, severity and weapon kind are set in the inspector, and
 * the hit data and a transform are filled in at runtime.
 */
using UnityEngine;
using System;


[Serializable]
public class O_DamageObj
{

    public enum TypeOfDamage { Heavy, Regular, Light, None }
    public enum WeaponType { Laser, Projectile, Bomb, Gas, Dart, Evil, Heavenly, Explosion, Melee }

    [Serializable]
    public class GiveDamage
    {
        public int damage = 0;
        public TypeOfDamage typeOfDamage;
        public WeaponType weaponType = WeaponType.Laser;
        [HideInInspector]
        public RaycastHit hitInfo;
        [HideInInspector]
        public Transform trans;
    }

    public GiveDamage damageInfo = new GiveDamage();

    /// <summary>
    /// The payload is changed in place and the same object is returned, so the call can be chained.
    /// </summary>
    public O_DamageObj SetObject(RaycastHit hit, Transform trans)
    {
        damageInfo.hitInfo = hit;
        damageInfo.trans = trans;
        return this;
    }
}
