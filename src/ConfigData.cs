/*
 * Declares an abstract base whose subclasses must supply a GuaiWuData record for an integer id.
 */
using UnityEngine;

public abstract class ConfigData
{
    public abstract GuaiWuData getGuaiWuData(int id);
}
