// Stand-in for the game server's tasks: progress from t_taskBean, rewards, points boxes and the player's level.
using System.Linq;
using Data.Beans;
using Message;

namespace ServerStandIn
{
    public partial class GameServer
    {
        // t_type of a task (what counts toward it): 1 player level, 2 sign-ins, 3 finished battles, 4 purchases, 5 log-ins, 6 points (boxes).
        public const int TaskLevel = 1, TaskSignIn = 2, TaskBattle = 3, TaskPurchase = 4, TaskLogin = 5, TaskPoints = 6;

        void RegisterTasks()
        {
            On<ReqOpenAward>((s, r) =>
            {
                TaskInfo t = s.Role.Tasks.FirstOrDefault(x => x.taskId == r.taskId);
                t_taskBean b = Table<t_taskBean>().FirstOrDefault(x => x.t_id == r.taskId);
                if (t == null || b == null || t.rec || t.percent < t.totalPercent)
                {
                    Tip(s, "还没有达到领奖条件");
                    return;
                }
                t.rec = true;
                // The points count first: the client redraws its task tips on the claimed task's update.
                CountTask(s, TaskPoints, b.t_award_point);
                SendTask(s, t);
                Reward(s, b.t_award_item, b.t_award_money_type, b.t_award_money, b.t_award_exp);
                AddExp(s, b.t_award_exp);
            });
        }

        /// <summary>A new role's tasks: every row of t_taskBean, its total the first finish parameter; this log-in counts.</summary>
        void InitTasks(Role p)
        {
            if (p.Tasks.Count != 0) { return; }
            foreach (t_taskBean b in Table<t_taskBean>())
            {
                p.Tasks.Add(new TaskInfo { taskId = b.t_id, totalPercent = b.t_finish_param_1, percent = System.Math.Min(b.t_finish_param_1, b.t_type == TaskLevel ? p.Level : b.t_type == TaskLogin ? 1 : 0) });
            }
        }

        /// <summary>Counts n toward the unclaimed tasks of the given t_type (a level task takes the level itself) and sends each change.</summary>
        public void CountTask(Session s, int type, int n = 1)
        {
            foreach (t_taskBean b in Table<t_taskBean>().Where(x => x.t_type == type))
            {
                TaskInfo t = s.Role.Tasks.FirstOrDefault(x => x.taskId == b.t_id);
                if (t == null || t.rec) { continue; }
                int percent = System.Math.Min(t.totalPercent, type == TaskLevel ? s.Role.Level : t.percent + n);
                if (percent == t.percent) { continue; }
                t.percent = percent;
                SendTask(s, t);
            }
        }

        /// <summary>Experience toward the next level (t_user_levelBean t_exp is what a level needs); each level gained is sent.</summary>
        public void AddExp(Session s, int exp)
        {
            Role p = s.Role;
            p.Exp += exp;
            int level = p.Level;
            for (t_user_levelBean l; (l = Table<t_user_levelBean>().FirstOrDefault(x => x.t_level == p.Level)) != null && l.t_exp > 0 && p.Exp >= l.t_exp
                && Table<t_user_levelBean>().Any(x => x.t_level == p.Level + 1);)
            {
                p.Exp -= l.t_exp;
                p.Level++;
            }
            if (p.Level == level) { return; }
            s.Send(new ResUpdateUserLevel { level = p.Level });
            CountTask(s, TaskLevel);
        }

        /// <summary>Gives a table reward ("id_count;..." items, money of a MoneyType, experience shown) and shows it (ResBagAddItemShow type 0).</summary>
        void Reward(Session s, string items, int moneyType, int money, int exp = 0)
        {
            ResBagAddItemShow show = new ResBagAddItemShow { type = 0 };
            foreach (string[] it in (items ?? "").Split(';').Where(x => x != "").Select(x => x.Split('_')))
            {
                Give(s, 0, int.Parse(it[0]), int.Parse(it[1]));
                show.items.Add(new ResBagAddItemShow.ShowItem { type = 0, modelId = int.Parse(it[0]), count = int.Parse(it[1]) });
            }
            if (money != 0)
            {
                Give(s, 2, moneyType, money);
                show.items.Add(new ResBagAddItemShow.ShowItem { type = 2, modelId = moneyType, count = money });
            }
            if (exp != 0) { show.items.Add(new ResBagAddItemShow.ShowItem { type = 1, count = exp }); }
            s.Send(show);
        }

        static void SendTask(Session s, TaskInfo t)
        {
            s.Send(new ResUpdateTaskInfo { taskId = t.taskId, percent = t.percent, totalPercent = t.totalPercent, rec = t.rec });
        }
    }
}
