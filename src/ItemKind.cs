/*
 * Serializable description of one item kind: sprite, color, type, optional powerup, prefabs and
 * the index of the item that appears after it is destroyed.
 */
using UnityEngine;
using Facebook;
using System;

[System.Serializable]
public class ItemKind
{
 public Sprite sprite; 
 public ItemColor color;
 public ItemTypes itemType;
 public Powerups powerUp = Powerups.NONE;
 public GameObject prefab;
 public ApplyingPrefabTypes applyingPrefab;
 public GameObject onDestroyEffect;
 public int appearBallAfterDestroyNum;

 public ItemKind(Sprite spr, ItemColor col, ItemTypes type )
 {
  sprite = spr;
  color = col;
  itemType = type;
 }

 public ItemKind()
 {

 }

 public ItemKind GetNextBallAfterDestroy()
 {
  // Looks up appearBallAfterDestroyNum in the shared editor item list; the as cast gives null if
  // that entry is not an ItemKind.
  return BHLevelEditorBase.THIS.items[appearBallAfterDestroyNum] as ItemKind;
 }
}
