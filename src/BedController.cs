/*
 * Defence object that adds nothing to what DefenceScript provides.
 */
using UnityEngine;

public class BedController : DefenceScript
{

}
