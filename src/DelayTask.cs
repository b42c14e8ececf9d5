/*
 * Runs a wrapped coroutine after a pause: Exec first yields Task.Wait with the stored delay, then
 * yields the wrapped enumerator.
 */
using System.Collections;
using System.Collections.Generic;

public class DelayTask : Task
{
    IEnumerator _delayedTask;

    float _delay;

    public DelayTask(IEnumerator delayedTask, float delay = 0f)
    {
        _delayedTask = delayedTask;
        _delay = delay;
    }

    public override IEnumerator Exec()
    {
        yield return Task.Wait(_delay);
        yield return _delayedTask;
    }
}
