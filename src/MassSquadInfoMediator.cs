/*
 * Opens the squad dialog from the Tupple built in MassListMediator.OnInfoDetail, calling Init
 * before SetData with its generals and detail flag.
 */
using System.Collections.Generic;

using proto_structs;

public class MassSquadInfoMediator :Mediator<MassSquadInfoDialog>
{
    public override void OnOpen(object param)
	{
		base.OnOpen (param);
		
		Tupple<List<General>,bool> data=param as Tupple<List<General>,bool>;
		List<General> general_list=data.Item1;
        bool showDetail = data.Item2;
		View.Init();
		View.SetData (general_list, showDetail);
	}
	public override void OnRemove ()
	{
		base.OnRemove ();
		View.Dispose ();
	}
}
