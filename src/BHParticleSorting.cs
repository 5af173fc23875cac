/*
 * Moves this object's particle renderer onto the "New Layer 1" sorting layer at the inspector-set
 * sortingOrder when it starts.
 */
using UnityEngine;

public class BHParticleSorting : MonoBehaviour
{

  public int sortingOrder = 1;

  void Start()
  {
    GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerID = SortingLayer.NameToID("New Layer 1");
    GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = sortingOrder;
  }

}
