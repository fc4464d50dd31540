// Stand-in for the game server's heroes: a new role's hero and bubble, and what each hero wears.
using System.Collections.Generic;
using System.Linq;
using Data.Beans;
using Message;

namespace ServerStandIn
{
    public partial class GameServer
    {
        void RegisterHeroes()
        {
            // type is the client's DecorateType: 0 skin, 1 wing, 2 decoration (0 takes it off), 3 bubble. Only what the role owns is kept.
            On<ReqDecorateHero>((s, r) =>
            {
                Role p = s.Role;
                HeroInfo h = p.Heroes.FirstOrDefault(x => x.heroId == r.heroId && (x.own || x.reminTime > 0));
                if (h == null) { return; }
                switch (r.type)
                {
                    case (int)DecorateType.Skin:
                        t_skinBean skin = Table<t_skinBean>().FirstOrDefault(x => x.t_id == r.skinId);
                        if (skin == null || skin.t_heroId != h.heroId || !p.Skins.Any(x => x.id == r.skinId)) { Tip(s, "未拥有该皮肤"); return; }
                        h.skinId = r.skinId;
                        break;
                    case (int)DecorateType.Wing:
                        if (r.skinId != 0 && !p.Wings.Any(x => x.id == r.skinId)) { Tip(s, "未拥有该背饰"); return; }
                        h.wingId = r.skinId;
                        break;
                    case (int)DecorateType.Decorate:
                        if (r.skinId != 0 && !p.Decorates.Any(x => x.id == r.skinId)) { Tip(s, "未拥有该装饰"); return; }
                        h.decorateId = r.skinId;
                        break;
                    case (int)DecorateType.Bomb:
                        if (!p.Bombs.Any(x => x.id == r.skinId)) { Tip(s, "未拥有该泡泡"); return; }
                        h.bombId = r.skinId;
                        break;
                }
            });
        }

        /// <summary>A new role owns hero 1901 in its default skin, with bubble 1901, a trial card for the hero's other skin, bubble essence and a few runes.</summary>
        public static void StarterHero(Role r)
        {
            HeroInfo h = new HeroInfo { heroId = 1901, level = 1, skinId = 190101, bombId = 1901, own = true, reminTime = -1 };
            // The rune holes open at level 1 (t_RuneUnlockBean), empty.
            foreach (int hole in new[] { 1001, 2001, 3001 }) { h.suneIds.Add(new HeroInfo.SuneObj { holeId = hole }); }
            r.Heroes.Add(h);
            r.Skins.Add(new DecorateInfo { id = 190101, reminTime = -1 });
            r.Bombs.Add(new MsgBombInfo { id = 1901, level = 1, reminTime = -1 });
            r.Items.Add(new BagItem { id = r.Items.Count + 1, modelId = 6001, count = 1 });
            r.Items.Add(new BagItem { id = r.Items.Count + 1, modelId = 9001, count = 5 });
            foreach (int[] k in new[] { new[] { 101, 2 }, new[] { 102, 1 }, new[] { 301, 1 } }) { r.Runes.Add(new RuneInfo { runeId = k[0], count = k[1] }); }
        }
    }
}
