/*
 * Stand-in for the shop's paging scroll view, whose swiping needs Unity's UI: it holds only the
 * page the player has swiped to.
 */
using UnityEngine;

public class ScrollSnapRect : MonoBehaviour
{
    public int _currentPage;
}
