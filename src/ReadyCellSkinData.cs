/*
 * Plain data for one skin cell: probation state, skin info, item id and skin table row.
 */
using Data.Beans;
using UnityEngine;

public class ReadyCellSkinData
{
    public bool isProbation;
    public int probationId;
    public HeroSkinInfo skinData;
    public long itemId;
    public t_skinBean bean;
}
