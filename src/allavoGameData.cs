/*
 * An empty MonoBehaviour with no fields or methods, so adding it runs no code of its own.
 */
using UnityEngine;

public class allavoGameData : MonoBehaviour
{
}
