using UnityEngine;

/// <summary>
/// Holds a wolf's hit points and turns damage into hit or death actions on WolfBehavior, as
/// StatusSheep does for a sheep.
/// </summary>
public class Status : MonoBehaviour
{
	public int hp = 100;

    //damage is the amount of damage done
    //velocity is the directional velocity from the bullet
    public void ApplyDamage(int damage, Vector3 velosity)
    {
		// Damage after death is ignored, so the death action and FakeDestory run once.
		if(hp<=0) return ;

        hp -= damage;
        WolfBehavior theWolf = gameObject.GetComponent<WolfBehavior>();
        if (hp <= 0)
        {
			if(theWolf)
			{
				theWolf.SetWolfAction(WOLFACTION.hitdeath);
                AnimalPool.Instance.FakeDestory(this.gameObject, 5f);
			}
        }
        else
        {
			if(theWolf)
			{
	        	theWolf.SetWolfAction(WOLFACTION.hit);
			}
        }
    }
}
