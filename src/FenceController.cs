/*
 * Adds nothing to DefenceScript, so fences behave as that base class does.
 */
using UnityEngine;

public class FenceController : DefenceScript {
}
