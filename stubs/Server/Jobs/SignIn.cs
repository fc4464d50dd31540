// Stand-in for the game server's sign-in: this month's days (t_signinBean), make-up days, cumulative boxes and the new-user days.
using System;
using System.Linq;
using Data.Beans;
using Message;

namespace ServerStandIn
{
    public partial class GameServer
    {
        void RegisterSignIn()
        {
            // type 0 signs today; type 1 makes up the first missed day for the money of t_global 1035 ("moneyType_amount").
            On<ReqSign>((s, r) =>
            {
                Role p = s.Role;
                SignInfo today = p.Signs.FirstOrDefault(x => SignDay(x.id) == DateTime.Now.Day);
                SignInfo day = r.type == 0 ? (today != null && today.state == 0 ? today : null)
                    : (today != null && today.state == 1 ? p.Signs.FirstOrDefault(x => x.state == 2) : null);
                if (day == null)
                {
                    Tip(s, r.type == 0 ? "今天已经签到过了" : "没有可以补签的日期");
                    return;
                }
                if (r.type == 1)
                {
                    string[] price = Table<t_globalBean>().First(x => x.t_id == 1035).t_string_param.Split('_');
                    int type = int.Parse(price[0]), cost = int.Parse(price[1]);
                    if (Money(p, type) < cost)
                    {
                        Tip(s, "补签的货币不足");
                        return;
                    }
                    Give(s, 2, type, -cost);
                }
                day.state = 1;
                t_signinBean b = Table<t_signinBean>().First(x => x.t_id == day.id);
                s.Send(new ResSign { signDay = day.id });
                Reward(s, b.t_award_item, b.t_award_money_type, b.t_award_money);
                CountTask(s, TaskSignIn);
            });
            On<ReqGetAccumulateReward>((s, r) =>
            {
                Role p = s.Role;
                t_signinboxBean b = Table<t_signinboxBean>().FirstOrDefault(x => x.t_id == r.rewardId && x.t_month == DateTime.Now.Month);
                if (b == null || p.SignRewards.Contains(b.t_id) || p.Signs.Count(x => x.state == 1) < b.t_day)
                {
                    Tip(s, "签到天数不足或已领取");
                    return;
                }
                p.SignRewards.Add(b.t_id);
                s.Send(new ResGetAccumulateReward { rewardId = b.t_id });
                Reward(s, b.t_award_item, b.t_award_money_type, b.t_award_money);
            });
            On<ReqGetNewPlayerReward>((s, r) =>
            {
                NewPlayerSignInfo n = s.Role.NewSigns.FirstOrDefault(x => x.id == r.id && x.state == 1);
                t_newuersigninBean b = Table<t_newuersigninBean>().FirstOrDefault(x => x.t_id == r.id);
                if (n == null || b == null)
                {
                    Tip(s, "还不能领取");
                    return;
                }
                n.state = 2;
                s.Send(new ResGetNewPlayerReward { id = n.id });
                Reward(s, b.t_award_item, b.t_award_money_type, b.t_award_money);
            });
        }

        /// <summary>Before the log-in state is sent: this month's days (earlier unsigned days become missed, 2) and the new-user days open so far (1).</summary>
        void InitSignIn(Role p)
        {
            DateTime now = DateTime.Now;
            if (p.Signs.Count == 0 || SignMonth(p.Signs[0].id) != now.Month)
            {
                p.Signs.Clear();
                p.SignRewards.Clear();
                p.Signs.AddRange(Table<t_signinBean>().Where(x => x.t_month == now.Month).Select(x => new SignInfo { id = x.t_id }));
            }
            foreach (SignInfo x in p.Signs.Where(x => x.state == 0 && SignDay(x.id) < now.Day)) { x.state = 2; }
            if (p.NewSigns.Count == 0)
            {
                p.NewSigns.AddRange(Table<t_newuersigninBean>().Select(x => new NewPlayerSignInfo { id = x.t_id }));
            }
            int day = (int)(now.Date - DateTimeOffset.FromUnixTimeSeconds(p.CreateTime).LocalDateTime.Date).TotalDays + 1;
            foreach (NewPlayerSignInfo x in p.NewSigns.Where(x => x.state == 0 && x.id <= day)) { x.state = 1; }
        }

        int SignDay(int id) { return Table<t_signinBean>().First(x => x.t_id == id).t_day; }

        int SignMonth(int id) { return Table<t_signinBean>().First(x => x.t_id == id).t_month; }

        static long Money(Role p, int type)
        {
            return type == (int)MoneyType.gold ? p.Gold : type == (int)MoneyType.diamond ? p.Diamond : type == (int)MoneyType.rmb ? p.Rmb : p.Mwsp;
        }
    }
}
