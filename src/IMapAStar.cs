/*
 * Declares a path calculation between two map coordinates, returned as a list.
 */
using System.Collections.Generic;
public interface IMapAStar
{
    List<Coord> CalcPath(Coord src, Coord dst);
}
