/*
 * Adds no members, so its show and hide behavior comes from ShowHideMediator.
 */
using UnityEngine;

public class AllianceStoreMediator:ShowHideMediator<AllianceStoreView>
{
}
