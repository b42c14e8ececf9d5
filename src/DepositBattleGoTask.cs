using System.Collections;
using UnityEngine;
using BattleV3;

/// <summary>
/// Builds the troop shells of the battle ahead of it, one a frame, and leaves them in the game
/// object pool, where ActorManager takes them and gives each its actor.
/// </summary>
public class DepositBattleGoTask : Task
{
    private static readonly string[] TroopTypes = new string[] { "infantry", "pikeman", "cavalry", "archer" };

    public override IEnumerator Exec()
    {
        mState = TaskState.RUNNING;
        for (int i = 0; i < TroopTypes.Length; i++)
        {
            foreach (bool isHuman in new bool[] { true, false })
            {
                string name = BattleConfig.GetActorShellResName(TroopTypes[i], isHuman);
                GameObject prefab = App.ResMgr.LoadSync<GameObject>(name);
                GameObject shell = GameObject.Instantiate(prefab);
                shell.name = prefab.name;
                App.GameObjectPool.RecycleGo(shell.name, shell);
                yield return null;
            }
        }
        mState = TaskState.SUCCESS;
    }
}
