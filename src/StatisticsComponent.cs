/*
 * Aggregates timing samples per tag for one named category. Each tag keeps min, max, count, total
 * and sum of squares, while duration is set by the caller.
 */
using System;
using System.Collections.Generic;

public class StatisticsComponent
{
    public StatisticsComponent(string strname)
    {
        name = strname;
        metrics = new Dictionary<string, StatisticsMetrics>();
    }

    public string name { get; set; }
	public int duration { get; set; }
	public Dictionary<string, StatisticsMetrics> metrics { get; set; }

    public void Clear()
    {
        metrics.Clear();
        duration = 0;
    }

    /// <summary>
    /// Every tag in the array receives the same sample, so a tag listed twice counts twice. For
    /// example, samples 3 and then 5 on one tag give min 3, max 5, count 2, total 8 and sum of
    /// squares 34.
    /// </summary>
    public void AddSample(string[] tags, ulong elapstime)
    {
        foreach (string tag in tags)
        {
            if (!metrics.ContainsKey(tag))
            {
                StatisticsMetrics metric = new StatisticsMetrics();
                metric.min = metric.max = elapstime;
                metric.count = 1;

                metric.sum_of_squares = elapstime * elapstime;
                metric.total = elapstime;

                metrics.Add(tag, metric);
            }
            else
            {
                metrics[tag].min = Math.Min(metrics[tag].min, elapstime);
                metrics[tag].max = Math.Max(metrics[tag].max, elapstime);
                metrics[tag].count++;
                metrics[tag].total += elapstime;
                metrics[tag].sum_of_squares += elapstime * elapstime;
            }
        }
    }
}
