/*
 * Plain data for one hero cell: probation state, owned hero data, item id and hero table row.
 */
using Data.Beans;

public class ReadyCellHeroData
{
    public bool isProbation;
    public int probationId;
    public PlayerHeroData heroData;
    public long itemId;
    public t_heroBean bean;
}
