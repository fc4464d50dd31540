namespace Data
{
    public class Item
    {
        /// <summary>
        /// Values of t_itemBean.t_type. The trial cards match the numbers TalkingDataMrg and the
        /// sign-in windows test (6 skin, 7 hero, 9 decoration, 10 back ornament).
        /// </summary>
        public enum ItemsType
        {
            FIGHT = 5,
            SKIN_TEST = 6,
            HERO_TEST = 7,
            BODY_TEST = 8,
            DECORATE_TEST = 9,
            WING_TEST = 10
        }
    }
}
