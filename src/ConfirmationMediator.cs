/*
 * Hooks the dialog's label click once at registration through View.Init. On each open it picks a
 * SetData overload by the parameter's runtime type, and other values are cast with as to string.
 */
using System;

public class ConfirmationMediator : Mediator<ConfirmationDialog>
{
    public override void OnRegister()
    {
        base.OnRegister();

        View.Init();
    }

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
