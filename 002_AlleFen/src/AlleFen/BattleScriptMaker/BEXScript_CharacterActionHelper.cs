/*
 * Static helpers for character AI on the battle grid. FindCharInRange returns the first living
 * enemy within a range of a grid. MinDisBetween gives the distance from a grid to the nearest
 * living enemy. FindRouteAStar and FindRouteBfs use these two to pick the free neighbouring grid a
 * character should step to next, and return Int2.MinValue when there is none. FindRouteAstarEx
 * runs a cost-ordered grid search toward each enemy in turn. Throughout, an enemy is a character
 * whose originSide differs from the searcher's currentSide.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using AlleFen.Algorithm;
using AlleFen.BattleAutoClient;

namespace AlleFen.BattleScriptMaker
{
        public class BEXScript_CharacterActionHelper
        {
                public static int count = 0;
                /// <summary>
                /// Scans mCharacterList in key order and returns the first match, not the nearest.
                /// For example, enemies at distances 5 and then 2 with a range of 6 return the one
                /// at 5. The caller is skipped by its charID and dead characters are skipped.
                /// Returns -1 when the list is null or no enemy is in range.
                /// </summary>
                public static int	FindCharInRange(BEX_ScriptMaker currentMaker, BEXScript_Character	mChar,
                                                                                Int2 center, float range)		//查找某范围内的敌方目标ID
                {
                        QHDictionary<int, BEXScript_Character> characters = currentMaker.mCharacterList;	//指向怪物数据结构
                        if (characters == null) return -1;											//没有怪物则返回-1							

                        int	resultId = -1;															//声明结果ID为-1
                        Int2		selfCenterGrid = center;											//自身格子等于传入格子

                        for (int i = 0; i < characters.Count; i ++)										//遍历所有怪物
                        {

                                int id = characters.keyList[i];											//取得怪物ID
                                if (id == mChar.mData.charID) continue;									//除开其“自己”,其他ID的怪物依次遍历
                                BEXScript_Character character		= currentMaker.GetCharacter(id);//取得对应的数据									

                                if (character.IsDead()) continue;										//是否死亡，继续检测
                                if (character.mData.originSide == mChar.mData.currentSide) continue;	//同阵营则跳过

                                float dist = BEXScript_Table.GetGridDistance(selfCenterGrid, character.mData.selfCenterGrid);  /*此格子与该角色格子的距离*/
                                // The test is inclusive, so a distance exactly equal to range
                                // counts.
                                if (dist <= range)														//距离范围符合
                                {
                                        resultId = id;													//角色的ID
                                        return resultId;												//返回结果ID
                                }
                        }
                        return resultId;																//都不符合,返回ID  -1 
                }
                /// <summary>
                /// 进行路线寻路
                /// </summary>
                /// <param name="currentMaker">当前战斗逻辑</param>
                /// <param name="mChar">对应的角色</param>
                /// <returns></returns>
                public static Int2 	FindRouteAstarEx(BEX_ScriptMaker currentMaker, BEXScript_Character	mChar)//寻路
                {
                        // Returns Int2.MinValue when there is no maker or table. It also returns
                        // Int2.MinValue when none of the eight neighbours of the character's grid
                        // is in the table and settable for its charID.
                        if (currentMaker == null || currentMaker.currentTable == null) return Int2.MinValue;	//无操作可选，返回格子最小值

                        // The eight directions are the four orthogonal steps first, then the four
                        // diagonals.
                        QHList<Int2> 	dir	= new QHList<Int2>();											//实例化一个方向格子列表
                        dir.Add(new Int2(1, 0));															//各自赋值为不同方向
                        dir.Add(new Int2(0, 1));
                        dir.Add(new Int2(0, -1));
                        dir.Add(new Int2(-1, 0));

                        dir.Add(new Int2(1, 1));
                        dir.Add(new Int2(1, -1));
                        dir.Add(new Int2(-1, 1));
                        dir.Add(new Int2(-1, -1));


                        QHList<Int2> comparedGrids	= new QHList<Int2>();										//建立对比格子数据容器
                        for (int j = 0; j < dir.Count; j ++)													//循环判断各方向格子与自身角色的对应关系
                        {
                                Int2 		testgrid		= mChar.mData.selfCenterGrid + dir[j];				//测试格子等于当前格子加移动方向
                                if (currentMaker.currentTable.InTable(testgrid) == false) continue;					//是否在移动范围表内
                                if (currentMaker.currentTable.CanSetValue(testgrid, mChar.mData.charID) == false) continue;	//当前角色是否可移动到此格子
                                comparedGrids.Add(testgrid);														//添加至可移动容器
                        }

                        if (comparedGrids.Count <= 0) return Int2.MinValue;											//不可移动，返回错误

                        // Holds pairs of enemy id and straight distance from the searcher, so that
                        // targets can be tried from nearest to farthest.
                        List<KeyValuePair<int , float>> results = new List<KeyValuePair<int , float>> ();			//建立KV结构列表

                        for (int j = 0; j < currentMaker.mCharacterList.Count; j ++)								//遍历所有角色
                        {
                                int	  id = currentMaker.mCharacterList.keyList[j];							//可记录角色ID
                                BEXScript_Character  cha = currentMaker.mCharacterList[id];					//获取 角色 数据

                                if (cha.IsDead()) continue;														//死亡态，继续遍历
                                if (cha.mData.originSide == mChar.mData.currentSide) continue;					//同阵营，继续遍历

                                float		dt		= Int2.GetDistance(cha.mData.selfCenterGrid, mChar.mData.selfCenterGrid);//获取自身角色与其他角色两两之间的距离
                                results.Add(new KeyValuePair<int, float> (cha .mCharId , dt));					//距离加入结果序列
                        }

                        // Sorts ascending by distance, nearest enemy first.
                        results.Sort (delegate (KeyValuePair<int, float> x, KeyValuePair<int, float> y) {			//所有距离做升序排列，取得最近的一个距离角色
                                return (int)(x.Value - y.Value);
                        });



                        // Each target gets a fresh search that starts from the character's own
                        // grid.
                        for (int i = 0; i < results.Count; i ++)//遍历
                        {
                                int toId = results[i].Key;//记录目标ID
                                BEXScript_Character		target = currentMaker.GetCharacter(toId);//获取目标角色数据

                                // Per-target search state. openFl holds the cost stored for each
                                // reached grid, closeFl the cost of each grid already expanded,
                                // closeNodes the grid each one was reached from, and openSet the
                                // grids still to expand.
                                Dictionary<Int2, float> closeFl = new Dictionary<Int2, float>();				//关闭流？（不可移动格子）
                                Dictionary<Int2, float> openFl	= new Dictionary<Int2, float>();				//开放流？（可移动格子）
                                Dictionary<Int2, Int2> 	closeNodes = new Dictionary<Int2, Int2>();				//关闭格子的轨迹映射（）
                                List<Int2> openSet	= new List<Int2>();											//开放格子集

                                openSet.Add(mChar.mData.selfCenterGrid);										//将自身格子加入开放格子集
                                openFl.Add (mChar.mData .selfCenterGrid, 0);									//开放格子流数据（）

                                // Each pass takes the cheapest open grid, because openSet is
                                // re-sorted by openFl at the end of every pass. It tries all eight
                                // neighbours, testing them only against the table bounds, and then
                                // moves the grid into closeFl.
                                while (openSet.Count > 0)
                                {
                                        Int2	curGR = openSet[0];//当前格子记录为开放格子集中的第一个格子
                                        float gr = openFl[curGR];//当前开放流中的第一个格子
                                        openSet.RemoveAt(0);//在开放格子集中插除第一个格子

                                        for (int j = 0; j < dir.Count; j ++)//遍历方向格子
                                        {
                                                Int2 next	= curGR + dir[j];//下一个格子等于当前格子加方向格子
                                                if (currentMaker.currentTable.InTable(next) == false) continue;//是否在表内

                                                bool isOpen = openFl.ContainsKey(next);//开启流是否能包含下一格子
                                                bool isClose =  closeFl.ContainsKey(next);//关闭流是否能包含下一格子
                                                // g is the cost stored for the current grid, so f is
                                                // that cost plus the straight distance from next to
                                                // the target. For example, a stored 3 and a distance
                                                // of 4 give f = 7.
                                                float g = openFl[curGR];//计算当前开启流的g值
                                                float h =  Int2.GetDistance(target.mData.selfCenterGrid, next);//获取下一个格子与目标格子的距离
                                                float f = g + h;//计算得f值为当前开启流值与距离相加

                                                if (isOpen == false && isClose == false)//开启流与关闭流都不包含下一格子
                                                {
                                                        openSet.Add(next);//将下一格子加入开放格子集

                                                        // A grid seen for the first time is stored with its
                                                        // f, and the current grid is recorded as its
                                                        // predecessor.
                                                        openFl.Add(next, f);//将next作为关键字，f值作为相关值添加至开启流映射字典

                                                        if (closeNodes.ContainsKey(next) == false)
                                                        {
                                                                closeNodes.Add(next, curGR);
                                                        }
                                                        else
                                                        {
                                                                closeNodes[next] = curGR;//存储并覆盖
                                                        }
                                                }
                                                else if (isOpen == true)//上述情况相反||开启流包含下一个格子
                                                {
                                                        float t		= openFl[next];//获取开启流的临时状态
                                                        // For a grid that is already open, only a lower f
                                                        // replaces the stored one, and its predecessor is
                                                        // then re-pointed to the current grid.
                                                        if (f < t)
                                                        {//新f值小于开启流暂时状态
                                                                openFl[next]	= f;//将新f值赋与开启流
                                                                closeNodes[next]	= curGR;//将当前格子设置为关闭格子
                                                        }
                                                }
                                                else if (isClose == true)//上述情况相反||关闭流包含下一格子
                                                {
                                                        float temp1		= closeFl[next];//获取关闭流的状态

                                                        // For a grid that is already expanded, a lower f
                                                        // updates its closed cost and queues it for
                                                        // expansion again.
                                                        if (f < temp1)
                                                        {//通过计算得到的f值小于关闭流的状态
                                                                closeFl[next] = f;//将新得出f值设置为关闭流状态
                                                                openSet.Add(next);//将下一格子重新加入开放格子集
                                                        }
                                                }
                                        }

                                        // Records the expanded grid with the cost it had when it
                                        // was taken from openSet.
                                        closeFl.Add(curGR , gr);//将开启流中的第一个格子设置关闭态
                                        // Sorts ascending by stored cost, so the next pass takes
                                        // the cheapest grid.
                                        openSet.Sort( (Int2 x, Int2 y) => {//按开启流的值排序开放格子集
                                                return (int)(openFl[x] - openFl[y]);
                                        });
                                }



                        }

                        return Int2.MinValue;//未找到路线
                }

           
        
        
                /// <summary>
                /// 进行路线寻路
                /// </summary>
                /// <param name="currentMaker">当前战斗逻辑</param>
                /// <param name="mChar">对应的角色</param>
                /// <returns></returns>
                public static Int2 	FindRouteAStar(BEX_ScriptMaker currentMaker, BEXScript_Character	mChar)
                {
                        // Picks one of the free neighbouring grids. The first one, in direction
                        // order, from which an enemy lies within currentAttackRange wins;
                        // otherwise the neighbour with the lowest score is picked. Returns
                        // Int2.MinValue when there is no maker or table, or when no neighbour is
                        // free.
                        if (currentMaker == null || currentMaker.currentTable == null) return Int2.MinValue;		//无操作可选，返回格子最小值

                        QHList<Int2> dir	= new QHList<Int2>();												//实例化方向格子矩形对象
                        dir.Add(new Int2(1, 0));																//赋值
                        dir.Add(new Int2(0, 1));
                        dir.Add(new Int2(0, -1));
                        dir.Add(new Int2(-1, 0));

                        dir.Add(new Int2(1, 1));
                        dir.Add(new Int2(1, -1));
                        dir.Add(new Int2(-1, 1));
                        dir.Add(new Int2(-1, -1));


                        QHList<Int2> comparedGrids	= new QHList<Int2>();											//实例化对比格子列矩形对象
                        for (int j = 0; j < dir.Count; j ++)															//循环判断所有方向格子
                        {
                                Int2 		testgrid		= mChar.mData.selfCenterGrid + dir[j];//测试格子等于当前格子加移动方向
                                if (currentMaker.currentTable.InTable(testgrid) == false) continue;				//是否在表内
                                if (currentMaker.currentTable.CanSetValue(testgrid, mChar.mData.charID) == false) continue;//是否能移动到此格子
                                comparedGrids.Add(testgrid);													//可操作格子
                        }

                        if (comparedGrids.Count <= 0) return Int2.MinValue;										//无可操作格子则返回

                        Int2 result 	= Int2.MinValue;														//声明返回格子为格子最小值
                        float	min 	= float.MaxValue;														//声明距离为浮点型最大值

                        for (int j = 0; j < comparedGrids.Count; j ++)											//遍历可操作格子
                        {
                                Int2		grid				= comparedGrids[j];									//可操作格子
                                // The first in-range hit wins and ends the loop, even if a lower
                                // score was seen earlier.
                                if (FindCharInRange(currentMaker, mChar, grid, mChar.mData.currentAttackRange) != -1)
                                {
                                        result	= grid;															//结果等于可操作格子
                                        break;
                                }
                                // The score is the distance to the nearest living enemy plus how
                                // far field1 lies from the table config's centre field1. For
                                // example, an enemy distance of 3 and a field1 of 7 against a
                                // centre of 5 gives 3 + 2 = 5. Only a strictly lower score
                                // replaces the current pick, so ties keep the earlier grid.
                                float dist	= MinDisBetween(currentMaker, mChar, grid)//距离等于到敌方的最近距离加上与中心格子field1差的绝对值
                                              + AlleFen.Algorithm.Mathf.Abs(grid.field1 - currentMaker.mTableConfig.centerGrid.field1);
                                if (dist < min)
                                {
                                        min		= dist;															//更新最小距离
                                        result	= grid;															//结果等于可操作格子
                                }
                        }

                        return result;//返回结果
                }
                /// <summary>
                /// 寻找可操作的格子
                /// </summary>
                /// <param name="currentMaker">当前战斗逻辑</param>
                /// <param name="mChar"> 格子所占用的角色</param>
                /// <returns></returns>
                public static Int2	FindRouteBfs(BEX_ScriptMaker currentMaker, BEXScript_Character mChar)
                {
                        // Works with four directions. It first finds the straight distance to the
                        // nearest living enemy and collects the free orthogonal neighbours. When
                        // that enemy is farther than aiRange + currentAttackRange, it runs a
                        // breadth-first search over free grids up to aiRange steps out. Otherwise,
                        // or when that search gives no step, it returns the free neighbour nearest
                        // to any enemy.
                        if (currentMaker == null || currentMaker.currentTable == null) return Int2.MinValue;	//无操作可选，返回格子最小值

                        List<Int2> dir	= new List<Int2>();														//实例化方向格子列表
                        dir.Add(new Int2(1, 0));
                        dir.Add(new Int2(0, 1));
                        dir.Add(new Int2(0, -1));
                        dir.Add(new Int2(-1, 0));

                        int	resultGrid = -1;																	//实例化一个空结果格子
                        Int2	ret = Int2.MinValue;															//实例化返回格子为格子最小值

                        // min stays float.MaxValue when there is no living enemy. That exceeds any
                        // range sum, so the breadth-first search below runs.
                        float	min = float.MaxValue;															//距离变量初始值为浮点型最大值
                        for (int i = 0; i < currentMaker .mCharacterList.Count; i ++)							//遍历所有怪物(可逐步变换更有效的AI索敌规则)
                        {
                                int cgridid = currentMaker.mCharacterList.keyList[i];							//可操作格子为多类型格子集当前关键字(ID)
                                BEXScript_Character cgrid = currentMaker.mCharacterList[cgridid];				//可操作格子数据为不同类型格子集对应的首个数据
                                // The character itself is skipped by reference here, while the
                                // other helpers compare charID.
                                if (cgrid.IsDead() || cgrid == mChar || cgrid.mData.originSide == mChar.mData.currentSide)
                                {//可操角色如为死亡或为自身或不是敌对
                                        continue;																//跳开贯穿本次循环多条行动指令继续遍历
                                }
                                float dist	= Int2.GetDistance(cgrid.mData.selfCenterGrid, mChar.mData.selfCenterGrid);//实例化一个距离等于可操作格子与当前操作角色的格子在二维模式下的距离
                                if (dist < min) 
                        {
                            min 	= dist;																		//可操控格子的距离赋值给此距离
                        }
                        }

                        List<Int2>	comparedGrids	= new List<Int2>();												//实例化可操作格子组
                        for (int j = 0; j < dir.Count; j ++)														//遍历所有方向格子
                        {
                                Int2		cgrid	= mChar.mData.selfCenterGrid + dir[j];//当前格子记录为当前格子加上某方向格子(在二维模式下确定当前格子位置)
                                if (currentMaker.currentTable.InTable(cgrid) == false) continue;				//是否在表内
                                if (currentMaker.currentTable.CanSetValue(cgrid, mChar.mData.charID) == false) continue;//可放置到此格子
                                comparedGrids.Add(cgrid);														//可操作格子
                        }

                        if (comparedGrids.Count <= 0) return Int2.MinValue;										//无可操作格子则返回格子最小值

                        // For example, with an aiRange of 4 and a currentAttackRange of 1, a
                        // nearest enemy at 6 runs the search and one at 5 does not.
                        if (min > mChar.mData.aiRange + mChar.mData.currentAttackRange)							//当自身格子与可操作格子之间的距离大于自身AI范围加上自身攻击范围
                        {
                                Queue<KeyValuePair<int , Int2>>  queue = new Queue<KeyValuePair<int, Int2>>();	//建立一个队列

                                // Each queue entry pairs a grid with its step count from the
                                // start. searchKey maps each reached grid to the grid it came
                                // from, and temporaryStorage marks visited grids so none is queued
                                // twice.
                                queue.Enqueue(new KeyValuePair<int , Int2> (0, mChar.mData.selfCenterGrid));	//入队

                                Dictionary<Int2, Int2> searchKey = new Dictionary<Int2, Int2>();				//同时建立一个KV序列

                                List<Int2>	temporaryStorage	= new List<Int2>();									//同时建立一个列表

                                temporaryStorage.Add(mChar.mData.selfCenterGrid);								//将自身的格子加入到列表中


                                while (queue.Count > 0)															//队列集还有超过1的数据
                                {
                                        KeyValuePair<int , Int2>  w =  queue.Dequeue();							//队列移出一个

                                        for (int j = 0; j < dir.Count; j ++)
                                        {																		//遍历所有方向
                                                Int2 cgrid	= w.Value + dir[j];

                                                // A neighbour would be w.Key + 1 steps away. With an
                                                // aiRange of 3, grids at step 3 are not expanded
                                                // further, so the search reaches at most 3 steps
                                                // out.
                                                if (w.Key + 1 > mChar.mData.aiRange)							//超出角色的AI范围的格子
                                                {
                                                        continue;
                                                }
                                                if (currentMaker.currentTable.InTable(cgrid) == false || temporaryStorage.Contains(cgrid) == true)
                                                {//是否在表内，或暂存列表中是否包含当前格子
                                                        continue;
                                                }
                                                if (currentMaker.currentTable.CanSetValue(cgrid, mChar.mData.charID) == false)
                                                { //是否能放置到此格子
                                                        continue;
                                                }

                                                queue.Enqueue(new KeyValuePair<int , Int2>(w.Key + 1, cgrid));//入队一个当前格子

                                                temporaryStorage.Add(cgrid);//列表中添加格子

                                                searchKey.Add(cgrid , w.Value);//KV中添加格子可调用，

                                                if (resultGrid != -1) //判断结果格子不为-1（如果命中敌方目标格子则记为resultGrid则记录此格子）
                                                {
                                                        ret = cgrid;//返回格子为此格子
                                                        break;
                                                }
                                        }
                                        if (resultGrid != -1)//退出结果格子不为空判断
                                        {
                                                break;
                                        }
                                }

                                // The queue and the visited list are released here, since only
                                // searchKey is needed for the walk back.
                                queue.Clear();//清除队列
                                queue = null;//队列为空
                                temporaryStorage.Clear();//暂存列表清空
                                temporaryStorage = null;//暂存列表为空

                                if (resultGrid != -1)//如果命中目标格子
                                {
                                        // Walks the predecessor map back from ret until the parent
                                        // is the start grid, which leaves the first step of the
                                        // path. If that step is the start itself, control falls
                                        // through to the neighbour choice below.
                                        Int2 currentGrid = ret;//声明起点格子为返回格子
                                        while (searchKey.ContainsKey(currentGrid) == true//如果KV映射中包含此格子
                                               && searchKey[currentGrid] != mChar.mData.selfCenterGrid)//并且起点格子映射值不是自身格子
                                        {
                                                currentGrid		= searchKey[currentGrid];//将起点格子赋值为当前映射值
                                        }
                                        searchKey.Clear();													//得到映射变量值后清空KV序列
                                        searchKey = null;													//KV序列置空
                                        if (currentGrid != mChar.mData.selfCenterGrid)
                                        {//起点格子不是自身格子时														
                                                return currentGrid;											//结果返回此格子
                                        }

                                }
                                else
                                {
                                        searchKey.Clear();													//KV序列清空
                                        searchKey = null;													//KV序列置空
                                }
                        }

                        // Fallback: picks the free neighbour with the smallest distance to the
                        // nearest living enemy, and ties keep the earlier grid.
                        if (comparedGrids.Count > 0)
                        {
                                float	min1 = float.MaxValue;												//建立临时距离为浮点型最大值
                                Int2	final 	= Int2.MinValue;											//建立结果初始变量为格子最小值
                                for (int i = 0; i < comparedGrids.Count; i ++)								//遍历所有可操作格子
                                {
                                        Int2 grid	= comparedGrids[i];//格子记录为可操作格子

                                        float	dist1	= MinDisBetween(currentMaker, mChar, grid);//距离为最近格子间距离
                                        if (dist1 < min1)
                                        {
                                                min1	= dist1;//临时距离为最新的临时距离
                                                final	= grid;//最终格子为此格子
                                        }
                                }
                                // With no living enemy every distance is float.MaxValue, none is
                                // strictly lower, and Int2.MinValue is returned.
                                if (final != Int2.MinValue) //如果结果格子有效
                                {
                                        return final;//返回此格子
                                }
                        }

                        return Int2.MinValue;//返回格子最小值
                }
                /// <summary>
                /// 判断某个格子到敌方角色格子的最近距离
                /// </summary>
                /// <param name="currentMaker">当前战斗逻辑</param>
                /// <param name="mChar">当前格子上的角色</param>
                /// <param name="grid">当前格子</param>
                /// <returns></returns>
                protected static float	MinDisBetween(BEX_ScriptMaker currentMaker, BEXScript_Character	mChar, Int2 grid)
                {
                        // Returns float.MaxValue when the list is null or holds no living enemy
                        // other than mChar, so callers comparing with < never pick such a grid.
                        QHDictionary<int, BEXScript_Character> characters = currentMaker.mCharacterList;			//获取类型id集合
                        float min = float.MaxValue;																//本地距离为浮点型最大值
                        if (characters == null) return min;														//类型id为空，跳过逻辑
                        Int2 fromGrid = grid;																	//格子等于可操作格子
                        for (int i = 0; i < characters.Count; i ++)												//循环遍历所有角色id
                        {

                                int id = characters.keyList[i];													//角色ID 等于 角色id集合的当前关键字
                                if (id == mChar.mData.charID) continue;											//检测是否为当前格子上角色的Id
                                BEXScript_Character character = currentMaker.mCharacterList[id];				//角色等于角色id集合对应关键字的首个数据
                                if (character.IsDead()) continue;												//如果角色已死亡
                                if (character.mData.originSide == mChar.mData.currentSide) continue;			//同阵营则继续循环
                                float d = GetGridDis(fromGrid, character.mData.selfCenterGrid);					//此格子与该角色格子的距离
                                if (d < min) min = d;															//将获取的距离更新到本地距离
                        }
                        return min;																				//返回的本地距离
                }
                /// <summary>
                /// 计算两个格子之间的距离
                /// </summary>
                /// <param name="a">当前格子</param>
                /// <param name="b">下一个格子</param>
                /// <returns></returns>
                private static float	GetGridDis(Int2 a, Int2 b)
                {
                        // This wraps Int2.GetDistance. FindCharInRange measures with
                        // BEXScript_Table.GetGridDistance instead.
                        float dis = Int2.GetDistance(a, b);
                        return dis;
                }

        }
}
