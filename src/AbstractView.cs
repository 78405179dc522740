/*
 * An empty MonoBehaviour base class with no members of its own.
 */
using UnityEngine;

public class AbstractView : MonoBehaviour
{
}
