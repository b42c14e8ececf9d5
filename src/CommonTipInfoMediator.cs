/*
 * Chooses a CommonTipInfoDialog.SetData overload by the runtime type of the open parameter.
 * Anything else is cast with as to string, so a non-string becomes null.
 */
using System;

public class CommonTipInfoMediator : Mediator<CommonTipInfoDialog>
{
    public override void OnOpen(object param)
    {
        if (param is Tupple<string, Action>)
        {
            Tupple<string, Action> tup = param as Tupple<string, Action>;
            View.SetData(tup.Item1, tup.Item2);
        }
        else if (param is Tupple<string, string, Action>)
        {
            Tupple<string, string, Action> tup = param as Tupple<string, string, Action>;
            View.SetData(tup.Item1, tup.Item2, tup.Item3);
        }
        else
        {
            string error = param as string;
            View.SetData(error);
        }
    }
}
