/*
 * Declares an empty manager class that takes all its behavior from AbstractManager.
 */
using UnityEngine;
using Prime31;


public class AdMobManager : AbstractManager
{
}
