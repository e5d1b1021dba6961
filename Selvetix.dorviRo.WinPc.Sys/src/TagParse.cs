/*
 * Evaluates a tag's expression into the list of things it selects. The constructor keeps the tag
 * and its trimmed Expression. GetThings clears two stacks and runs ParseAndCompute, which reads
 * the text from the left. Each key="value" item becomes a thing list through TagDefineItem and
 * ThingSys; operators and parentheses are pushed, and the stacks are reduced as soon as an
 * operator has two operands. An item that names another tag by full name or id starts a new
 * TagParse for it, and a list of tag ids is carried along to detect cycles. The static members
 * classify items, detect expressions with several items, read priority values and turn absolute or
 * relative time text into a start/end DateTime pair.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Selvetix.dorviRo.WinPc.Entity;

namespace Selvetix.dorviRo.WinPc.Sys
{
    /// <summary>
    /// 标签表达式解析类。
    /// </summary>
    public sealed class TagParse
    {
        /// <summary>
        /// no tag msg
        /// </summary>
        public const string STR_TAG_NOT_EXIST = "the tag not exist";

        /// <summary>
        /// 把条目的文本信息作为一个标签处理的语法元素
        /// </summary>
        public static class TagSyntaxElement
        {
            /// <summary>
            /// 当前时间的表达式信息。
            /// </summary>
            public const string NOW_EXP = "now";

            /// <summary>
            /// AND操作符。
            /// </summary>
            public const string AND_OP = "and";
            /// <summary>
            /// AND操作符符号
            /// </summary>
            public const string AND_OP_SYMBOL = "&";
            /// <summary>
            /// OR操作符。
            /// </summary>
            public const string OR_OP = "or";
            /// <summary>
            /// OR操作符符号
            /// </summary>
            public const string OR_OP_SYMBOL = "+";
            /// <summary>
            /// MINUS操作符。
            /// </summary>
            public const string MINUS_OP = "minus";
            /// <summary>
            /// MINUS操作符符号
            /// </summary>
            public const string MINUS_OP_SYMBOL = "-";

            /// <summary>
            /// 运算操作符的表达式正则表达式字符串
            /// </summary>
            public const string OP_REG = @"\A(\+|\-|&|and|minus|or)";

            /// <summary>
            /// 带完整操作符参数的字符串表达式正则表达式语法
            /// </summary>
            public const string OP_EXP_REG = @"\A((([\+|\-|&])|(and|minus|or))(?=\s*))";

            /// <summary>
            /// 一个标签表达式单项的正则表达式字符串
            /// </summary>
            public const string ITEM_REG = "\\A\\w+\\s*=\\s*(([\"](?<body>([^\"]|(?:\"\"))*)[\"])|([\'](?<body>([^\']|(?:\'\'))*)[\']))";

            /// <summary>
            /// 时间表达式的匹配语法
            /// </summary>
            public const string RELA_TIME_REG = @"(now|y|year|ty|thisYear|m|month|tm|thisMonth|w|week|tw|thisWeek|d|day|h|hour|minute)";

            /// <summary>
            /// 语法中tagId
            /// </summary>
            public const string TAGID = @"\A(tagId|id)\s*=";

            /// <summary>
            /// 语法中tagName
            /// </summary>
            public const string TAG_NAME = @"\A(tagName|name|tag|tn|n)\s*=";

            /// <summary>
            /// 语法中tagFullName
            /// </summary>
            public const string TAG_FULL_NAME = @"\A(tagFullName|fullName|full|fn)\s*=";
            
            /// <summary>
            /// 开始时间
            /// </summary>
            public const string START_TIME = @"\A(startTime|start|start)\s*=";
            /// <summary>
            /// 结束时间
            /// </summary>
            public const string ENT_TIME = @"\A(endTime|end|et)\s*=";
            /// <summary>
            /// 完成时间
            /// </summary>
            public const string FINISH_TIME = @"\A(finishTime|finish|ft)\s*=";
            /// <summary>
            /// 创建时间
            /// </summary>
            public const string CREATE_TIME = @"\A(createTime|create|ct)\s*=";
            /// <summary>
            /// 最后修改时间
            /// </summary>
            public const string LASTMOD_TIME = @"\A(modifyTime|modify|mt)\s*=";
            /// <summary>
            /// 进行时间
            /// </summary>
            public const string IN_TIME = @"\A(inTime|time|in)\s*=";

            /// <summary>
            /// 标签参数中标题的关键词。
            /// </summary>
            public const string TITLE = @"\A(title|ti|t)\s*=";

            /// <summary>
            /// 优先级
            /// </summary>
            public const string PRORITY = @"\A(prority|pr|p)\s*=";

            /// <summary>
            /// 是否是一个重复使用的条目
            /// </summary>
            public const string CYCLE = @"\A(cycle|cy)\s*=";
            /// <summary>
            /// 是否有提醒。
            /// </summary>
            public const string ALARM = @"\A(alarm|al)\s*=";
            /// <summary>
            /// 备注。
            /// </summary>
            public const string REMARK = @"\A(remark|re|r)\s*=";
            /// <summary>
            /// 条目状态
            /// </summary>
            public const string STATUS = @"\A(status|su|s)\s*=";
            /// <summary>
            /// 所有条目
            /// </summary>
            public const string ALL_THINGS = @"\A(allThings|all)\s*=";

            /// <summary>
            /// 是否有标签
            /// </summary>
            public const string HAS_TAG = @"\A(hasTag)\s*=";
            /// <summary>
            /// 是否有时间进行参数
            /// </summary>
            public const string HAS_INTIME = @"\A(hasInTime)\s*=";
            /// <summary>
            /// 是否有子元素
            /// </summary>
            public const string HAS_CHILD = @"\A(hasChild)\s*=";
            /// <summary>
            /// 是否有父元素
            /// </summary>
            public const string HAS_PARENT = @"\A(hasParent)\s*=";

            /// <summary>
            /// 是否有备注
            /// </summary>
            public const string HAS_REMAKE = @"\A(hasRemark)\s*=";
            
            /// <summary>
            /// 运算操作符的表达式正则表达式字符串
            /// </summary>
            public static Regex OpReg = new Regex(OP_REG, RegexOptions.Compiled | RegexOptions.IgnoreCase);

            /// <summary>
            /// 带完整操作符参数的字符串表达式正则表达式语法
            /// </summary>
            public static Regex OpExpReg = new Regex(OP_EXP_REG, RegexOptions.Compiled | RegexOptions.IgnoreCase);

            /// <summary>
            /// 一个标签表达式单项的正则表达式字符串
            /// </summary>
            public static Regex IitemReg = new Regex(ITEM_REG, RegexOptions.Compiled | RegexOptions.IgnoreCase);

            /// <summary>
            /// 时间表达式的匹配语法
            /// </summary>
            public static Regex relaTimeReg = new Regex(RELA_TIME_REG, RegexOptions.Compiled | RegexOptions.IgnoreCase);

            /// <summary>
            /// GOAL
            /// </summary>
            public const string GOAL = @"\A(outline)\s*=";
        }

        /// <summary>
        /// 单个标签解析类
        /// </summary>
        private sealed class TagDefineItem
        {
            /// <summary>
            /// 标签的表达式
            /// </summary>
            private string mItemExpress;

            /// <summary>
            /// 标签的语素类型
            /// </summary>
            private emTagType mItemType;

            /// <summary>
            /// 标签的语素的值
            /// </summary>
            private string mItemValue;

            /// <summary>
            /// 构造
            /// </summary>
            /// <param name="express"></param>
            /// <param name="expressValue"></param>
            public TagDefineItem(string express, string expressValue)
            {
                // The express argument is the whole matched item (key, equals sign and quoted
                // value), so the key at its start decides the item type below.
                mItemExpress = express.Trim();
                // Quotes are normalised before the value is used: single quotes become double
                // quotes, then each doubled double quote collapses to one. For the item n='it''s'
                // the body it''s becomes it""s and then it"s.
                mItemValue = expressValue.Replace("'", "\"").Replace("\"\"", "\"").Trim();
                // Passing false means Multiterm is never returned here, and a key starting with
                // AllThings is taken as all things whatever its length.
                mItemType = GetTagType(mItemExpress, false);
            }

            /// <summary>
            /// 根据标签获取条目。
            /// </summary>
            /// <param name="tag"></param>
            /// <param name="status"></param>
            /// <returns></returns>
            public IList<Thing> GetItemThings(Tag tag, emThingStatus status, IList<string> cyclicCallCheckLs)
            {
                // Each branch below answers with a ThingSys query, a nested TagParse evaluation,
                // an empty list or an exception.
                ThingSys ts = new ThingSys();

                switch (mItemType)
                {
                    // General is also the fallback type for any key that GetTagTypeOfUniterm does
                    // not recognise, so an item such as foo='x' yields the things attached to the
                    // tag being evaluated, not to anything named by its value.
                    case emTagType.General:
                        return ts.GetByTag(tag.TagId, status);
                    case emTagType.TagFullName:
                        // The value is looked up as a full tag name in the tag cache; an unknown
                        // name ends the whole evaluation with an exception.
                        Tag t = TagSys.GetFormCacheByFullName(mItemValue);
                        if (t == null)
                            throw new Exception("the tag not exist:" + mItemValue + ";");
                        // A tag that names itself is answered with its own attached things instead
                        // of evaluating its own expression again.
                        if (mItemValue.Equals(tag.FullName))
                            return ts.GetByTag(tag.TagId, status);
                        // The chain holds the ids of the tags already being evaluated on this
                        // path. Finding the target there means, for example, that A refers to B
                        // and B refers back to A, so evaluation stops with an exception.
                        if (cyclicCallCheckLs.Contains(t.TagId))
                            throw new Exception("this tag express exist cyclic call:" + t.FullName + ";");
                        // The id is recorded in a copy of the chain before the nested evaluation,
                        // so any deeper reference back to this tag is caught, while a tag
                        // referenced twice side by side, without a loop, is not.
                        cyclicCallCheckLs = new List<string>(cyclicCallCheckLs) { t.TagId };
                        // The referenced tag gets its own TagParse with its own stacks, so it is
                        // evaluated into one list without touching this parser's half-built
                        // stacks; that list then enters this expression as a single operand.
                        return new TagParse(t).GetThings(status, cyclicCallCheckLs);
                    case emTagType.TagId:
                        // This branch works like the full-name branch but is keyed by tag id; a
                        // value equal to the current tag's id reads that tag's attached things
                        // directly.
                        Tag t2 = TagSys.GetFromCacheById(mItemValue);
                        if (t2 == null)
                            throw new Exception("the tag not exist:" + mItemValue + ";");
                        if(mItemValue.Equals(tag.TagId))
                            return ts.GetByTag(t2.TagId, status);
                        if (cyclicCallCheckLs.Contains(t2.TagId))
                            throw new Exception("this tag express exist cyclic call:" + t2.FullName + ";");
                        cyclicCallCheckLs = new List<string>(cyclicCallCheckLs) { t2.TagId };
                        return new TagParse(t2).GetThings(status, cyclicCallCheckLs);
                    case emTagType.TagName:
                        return ts.GetByTagName(mItemValue, status);
                    case emTagType.Title:
                        return ts.GetByTitle(mItemValue, status);
                    case emTagType.AllThings:
                        return ts.GetAll(status);
                    case emTagType.OutTimeTodo:
                        return ts.GetOutTimeTodo(DateTime.Now);
                    case emTagType.Remark: //RemarkTag
                        return ts.GetByRemark(mItemValue, status);
                    case emTagType.Cycle: //IsCycleOrderTag
                        // Boolean items check the trimmed value with IsTrueExpValue: true, 1 or t
                        // in any case pass true, and any other value, such as yes, passes false.
                        return ts.GetByIsCycle(IsTrueExpValue(mItemValue), status);
                    case emTagType.Outline: //IsGoalTag
                        return ts.GetByIsGoal(IsTrueExpValue(mItemValue), status);
                    case emTagType.Alarm: //HasAlarmTag
                        return ts.GetByHasAlarm(IsTrueExpValue(mItemValue), status);
                    case emTagType.HasRemark: //HasRemarkTag
                        return ts.GetByHasRemark(IsTrueExpValue(mItemValue), status);
                    case emTagType.HasTag: //HasTag
                        return ts.GetByHasTag(IsTrueExpValue(mItemValue), status);
                    case emTagType.HasInTime: //HasInTime
                        return ts.GetByHasInTime(IsTrueExpValue(mItemValue), status);
                    case emTagType.HasChild: // HasChild
                        return ts.GetByHasChild(IsTrueExpValue(mItemValue), status);
                    case emTagType.HasParent: //HasParent
                        return ts.GetByHasParent(IsTrueExpValue(mItemValue), status);
                    case emTagType.Prority:
                        // A priority value is either one number or a range written with to or a
                        // hyphen, in any case. For '2 TO 5' the text becomes '2 ~ 5' and splits
                        // into '2 ' and ' 5'; int.Parse accepts the surrounding spaces and gives
                        // the range 2 to 5.
                        string v = mItemValue.ToLower().Replace("to", "~").Replace("-", "~");
                        if (v.Contains("~"))
                        {
                            var vs = v.Split('~');
                            // Only the first two parts are used. A part that is not a whole number
                            // makes int.Parse throw, which ends the evaluation.
                            return ts.GetByPriority(int.Parse(vs[0]), int.Parse(vs[1]), status);
                        }
                        // Without a separator the whole value must parse as one number, for
                        // example p='3'.
                        return ts.GetByPriority(int.Parse(v), status);
                    case emTagType.Multiterm:
                        throw new Exception("this tag express error:" + mItemExpress + ";");
                    case emTagType.StartTime:
                    case emTagType.EndTime:
                    case emTagType.FinishTime:
                    case emTagType.CreateTime:
                    case emTagType.ModifyTime:
                    case emTagType.InTime:
                        // All six time types share one parser. The value gives a start and an end
                        // instant, and the item type tells GetByTimeField which thing field to
                        // compare. For in='0d' the pair runs from today 00:00:00 to today
                        // 23:59:59.
                        DateTime[] ds = ParseTimeString(mItemValue);
                        return ts.GetByTimeField(mItemType, ds[0], ds[1], status);
                    // A Dir tag gives an empty list so it can still take part in and/or/minus.
                    case emTagType.Dir:
                        return new List<Thing>();
                    default:
                        // Types with no case above, such as Status, end the evaluation with an
                        // exception that names the item.
                        throw new Exception("this tag express error:" + mItemExpress + ";");
                }
            }

            /// <summary>
            /// 显示调试信息。
            /// </summary>
            /// <returns></returns>
            public override string ToString()
            {
                // Only the item text is shown; the resolved value and type are left out.
                return string.Concat("express:", mItemExpress, ";");
            }
        }

        /// <summary>
        /// 标签。
        /// </summary>
        private Tag mTag;
        /// <summary>
        /// 表达式，它包括可用的语法。
        /// </summary>
        private string mExpress;
        /// <summary>
        /// 当前表达式的语素对象。
        /// </summary>
        TagDefineItem mTagItem;
        /// <summary>
        /// 操作符符
        /// </summary>
        Stack<string> mOpStack;
        /// <summary>
        /// 条目符
        /// </summary>
        Stack<IList<Thing>> mThingsStack;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="tag"></param>
        public TagParse(Tag tag)
        {
            // A tag is required, and its expression must be non-blank after trimming, so GetThings
            // never starts on a missing tag or empty text.
            if (tag == null)
                throw new TagParseException("tag is null!");

            mTag = tag;
            // ParseAndCompute consumes mExpress from the front as it parses, so an instance holds
            // the text for one evaluation; each nested tag gets a new TagParse.
            mExpress = tag.Expression.Trim();

            if (mExpress == "")
                throw new TagParseException("tag expressions is null!");
            
            // The operator stack holds pending operators and open parentheses. The things stack
            // holds operand lists and, after a full parse, the result.
            mOpStack = new Stack<string>();
            mThingsStack = new Stack<IList<Thing>>();
        }

        /// <summary>
        /// 根据标签返回条目信息。
        /// </summary>
        /// <returns></returns>
        public IList<Thing> GetThings(emThingStatus status, IList<string> cyclicCallCheckLs)
        {
            if (mTag == null)
                throw new Exception("the tag not exist.");
            // Clearing both stacks makes each call start from empty stacks.
            mOpStack.Clear();
            mThingsStack.Clear();

            // cyclicCallCheckLs is passed down unchanged to each item, so tag references in this
            // expression are checked against the chain that led here.
            ParseAndCompute(status, cyclicCallCheckLs);

            // Reduction happens during the parse, so a well-formed expression leaves one list
            // here. Only the top list is returned; anything left beneath it or on the operator
            // stack is dropped.
            return mThingsStack.Pop();
        }

        /// <summary>
        /// 将标签表达式转换为一个个的“标签表达式语素”然后进行解析。
        /// </summary>
        private void ParseAndCompute(emThingStatus status, IList<string> cyclicCallCheckLs)
        {
            // Each pass consumes, in this order, at most one opening parenthesis, one item, one
            // operator and one closing parenthesis, then recurses on what is left. Blank text ends
            // the recursion.
            mExpress = mExpress.Trim();//去除空白字符
            if (mExpress == "")
                return;
            bool isMatch = false;

            // An opening parenthesis, ASCII or full-width, goes onto the operator stack. OpReg
            // does not match it, so it blocks CheckAndCalculate until the matching closing
            // parenthesis pops it.
            if (IsLeftParen(mExpress.Substring(0, 1)))
            {
                mOpStack.Push("(");
                mExpress = mExpress.Remove(0, 1).TrimStart();
                isMatch = true;
            }

            //这部分用于匹配表达式有效的表达“标签表达式语素”的部分
            {
                // IitemReg is anchored at the start and needs a word key, an equals sign and a
                // value in single or double quotes, where a doubled quote stands for one quote
                // inside the value. For title = "a" and n='b' it matches title = "a" with body a.
                Match m = TagSyntaxElement.IitemReg.Match(mExpress);
                if (m.Success == true)
                {
                    mTagItem = new TagDefineItem(m.Value.TrimEnd(), m.Groups["body"].Value);

                    // The item is resolved to its thing list as soon as it is read, so a query
                    // error or an unknown tag surfaces before any later syntax error in the text.
                    mThingsStack.Push(mTagItem.GetItemThings(mTag, status, cyclicCallCheckLs));

                    mExpress = mExpress.Remove(0, m.Length).TrimStart();

                    // Reducing right after each operand makes evaluation strictly left to right,
                    // with no precedence between and, or and minus. For A and B or C, A and B
                    // reduce to their intersection when B arrives, and that result is then united
                    // with C.
                    CheckAndCalculate();

                    isMatch = true;
                }
            }

            //这部分用于匹配操作符的部分
            {

                // Operators are matched right after an item in the same pass, so text such as
                // title='x' or is consumed in one pass. The symbols &, + and - and the words and,
                // or and minus are accepted in any case.
                Match m = TagSyntaxElement.OpExpReg.Match(mExpress);

                if (m.Success == true)
                {
                    mOpStack.Push(m.Value);
                    // The operator waits on the stack until its right operand arrives; the
                    // reduction happens in CheckAndCalculate, not here.
                    mExpress = mExpress.Remove(0, m.Length).TrimStart();

                    isMatch = true;
                }
            }

            // Used-up text ends parsing even if an operator or an open parenthesis is still
            // pending; GetThings then returns the top list.
            if (mExpress == "")
                return;

            //最后对右括号进行简单的检查
            if (IsRightParen(mExpress.Substring(0, 1)))
            {
                // When a closing parenthesis is read, the part inside must already be reduced,
                // leaving its opening parenthesis on top. A pending operator there, as in
                // (title='a' or ), raises the parse error. A closing parenthesis with an empty
                // operator stack makes Peek throw InvalidOperationException.
                if (IsLeftParen(mOpStack.Peek()))//如果左边是左括号，那么检查计算
                {
                    mOpStack.Pop();
                }
                else //如果不是这抛出错误。
                {
                    throw new TagParseException("Tag parse error at:" + mExpress + ";");
                }
                mExpress = mExpress.Remove(0, 1).TrimStart();

                // Once the group is closed, its list may be the right operand of an operator
                // before the group. For A minus (B or C), B or C reduces inside, and then this
                // call computes A minus that union.
                CheckAndCalculate();

                isMatch = true;
            }

            // A pass that consumed nothing would recurse forever on the same text, so it fails
            // with the unread remainder instead.
            if (!isMatch)
                throw new TagParseException("Tag parse error at:" + mExpress + ";");

            //递归调用
            ParseAndCompute(status, cyclicCallCheckLs);
        }

        /// <summary>
        /// 如果最右边是操作符那么进行计算。
        /// </summary>
        private void CheckAndCalculate()
        {
            // A reduction needs two operand lists and something on the operator stack.
            if (mThingsStack.Count < 2 || mOpStack.Count < 1)
                return;

            // Only a real operator at the top reduces. An opening parenthesis fails OpReg and
            // stops the loop, which keeps the outer operands apart from the group's.
            if (TagSyntaxElement.OpReg.Match(mOpStack.Peek()).Success == true)
            {
                // The right operand is popped first, so the left operand is the older list. This
                // order matters for minus, where A minus B keeps the things of A that are absent
                // from B.
                IList<Thing> r = mThingsStack.Pop();
                mThingsStack.Push(Calculate(mThingsStack.Pop(), r, mOpStack.Pop()));
                // Repeating keeps reducing while operators and operands remain, and stops at an
                // opening parenthesis.
                CheckAndCalculate();
            }
        }

        /// <summary>
        /// 简单操作符计算方法，并返回计算结果。
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <param name="op"></param>
        /// <returns></returns>
        private IList<Thing> Calculate(IList<Thing> a, IList<Thing> b, string op)
        {
            // A null left operand gives null as the result without checking the operator.
            if (a == null)
                return null;

            // The operator is lowercased so that AND, Or and similar spellings match the
            // constants.
            switch (op.ToLower())
            {
                case TagSyntaxElement.OR_OP:
                case TagSyntaxElement.OR_OP_SYMBOL:
                    // Union, Intersect and Except return distinct items and decide sameness by
                    // Thing's Equals and GetHashCode; the result order follows the left list
                    // first.
                    return a.Union(b).ToList();
                case TagSyntaxElement.AND_OP:
                case TagSyntaxElement.AND_OP_SYMBOL:
                    return a.Intersect(b).ToList();
                case TagSyntaxElement.MINUS_OP:
                case TagSyntaxElement.MINUS_OP_SYMBOL:
                    return a.Except(b).ToList();
                default:
                    throw new TagParseException("opcode error:" + op + ";");
            }
        }

        /// <summary>
        /// 判断是否为左括号
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        private static bool IsLeftParen(string c)
        {
            // Both the ASCII and the full-width parenthesis count; the argument is compared as a
            // one-character string.
            return c == "(" || c == "（";
        }

        /// <summary>
        /// 是否为右括号
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        private static bool IsRightParen(string c)
        {
            // Both the ASCII and the full-width closing parenthesis count.
            return c == ")" || c == "）";
        }

        /// <summary>
        /// 根据标签返回标签类型。
        /// </summary>
        /// <param name="express"></param>
        /// <returns></returns>
        public static emTagType GetTagType(string express, bool checkMultiterm)
        {
            // The first checks compare enum names case-sensitively at the start of the text,
            // before any key regex, so text starting with General or OutTimeTodo takes that type
            // whatever follows.
            if (express.StartsWith(emTagType.General.ToString()))
                return emTagType.General;
            // The length limit keeps a longer tag expression that starts with AllThings, such as
            // AllThings="" minus title="x", for the multiterm check; a single item that starts
            // with AllThings reads all things whatever its length.
            if (express.StartsWith(emTagType.AllThings.ToString()) && express.Length < 15)
                return emTagType.AllThings;
            if (express.StartsWith(emTagType.OutTimeTodo.ToString()))
                return emTagType.OutTimeTodo;
            if (express.StartsWith(emTagType.AllThings.ToString()) && !checkMultiterm)
                return emTagType.AllThings;
            // Dir is a plain prefix test, so any text starting with Dir, such as a key named
            // Directory, also counts as Dir.
            if (express.StartsWith(emTagType.Dir.ToString()))
                return emTagType.Dir;

            // In this class, IsTimeTag and IsProprityTag pass true. Text with two or more items is
            // then Multiterm before any key is examined.
            if (checkMultiterm)
            {
                if (IsMultiterm(express))
                    return emTagType.Multiterm;
                return GetTagTypeOfUniterm(express);
            }
            return GetTagTypeOfUniterm(express);
        }

        /// <summary>
        /// 根据单项的标签返回标签类型。
        /// </summary>
        /// <param name="express"></param>
        /// <returns></returns>
        private static emTagType GetTagTypeOfUniterm(string express)
        {
            // Each key pattern is anchored at the start, ignores case, and needs the key to be
            // followed by optional spaces and an equals sign, so tn= gets TagName while t= gets
            // Title. The first pattern that matches decides the type.
            if (Regex.Match(express, TagSyntaxElement.IN_TIME, RegexOptions.IgnoreCase).Success)
                return emTagType.InTime;
            if (Regex.Match(express, TagSyntaxElement.TAG_FULL_NAME, RegexOptions.IgnoreCase).Success)
                return emTagType.TagFullName;
            if (Regex.Match(express, TagSyntaxElement.START_TIME, RegexOptions.IgnoreCase).Success)
                return emTagType.StartTime;
            if (Regex.Match(express, TagSyntaxElement.REMARK, RegexOptions.IgnoreCase).Success)
                return emTagType.Remark;
            if (Regex.Match(express, TagSyntaxElement.PRORITY, RegexOptions.IgnoreCase).Success)
                return emTagType.Prority;
            if (Regex.Match(express, TagSyntaxElement.ALL_THINGS, RegexOptions.IgnoreCase).Success)
                return emTagType.AllThings;
            if (Regex.Match(express, TagSyntaxElement.TITLE, RegexOptions.IgnoreCase).Success)
                return emTagType.Title;
            if (Regex.Match(express, TagSyntaxElement.TAG_NAME, RegexOptions.IgnoreCase).Success)
                return emTagType.TagName;
            if (Regex.Match(express, TagSyntaxElement.ENT_TIME, RegexOptions.IgnoreCase).Success)
                return emTagType.EndTime;
            if (Regex.Match(express, TagSyntaxElement.FINISH_TIME, RegexOptions.IgnoreCase).Success)
                return emTagType.FinishTime;
            if (Regex.Match(express, TagSyntaxElement.CREATE_TIME, RegexOptions.IgnoreCase).Success)
                return emTagType.CreateTime;
            if (Regex.Match(express, TagSyntaxElement.LASTMOD_TIME, RegexOptions.IgnoreCase).Success)
                return emTagType.ModifyTime;
            if (Regex.Match(express, TagSyntaxElement.STATUS, RegexOptions.IgnoreCase).Success)
                return emTagType.Status;
            if (Regex.Match(express, TagSyntaxElement.GOAL, RegexOptions.IgnoreCase).Success)
                return emTagType.Outline;
            if (Regex.Match(express, TagSyntaxElement.HAS_REMAKE, RegexOptions.IgnoreCase).Success)
                return emTagType.HasRemark;
            if (Regex.Match(express, TagSyntaxElement.ALARM, RegexOptions.IgnoreCase).Success)
                return emTagType.Alarm;
            if (Regex.Match(express, TagSyntaxElement.CYCLE, RegexOptions.IgnoreCase).Success)
                return emTagType.Cycle;
            if (Regex.Match(express, TagSyntaxElement.HAS_CHILD, RegexOptions.IgnoreCase).Success)
                return emTagType.HasChild;
            if (Regex.Match(express, TagSyntaxElement.HAS_INTIME, RegexOptions.IgnoreCase).Success)
                return emTagType.HasInTime;
            if (Regex.Match(express, TagSyntaxElement.HAS_PARENT, RegexOptions.IgnoreCase).Success)
                return emTagType.HasParent;
            if (Regex.Match(express, TagSyntaxElement.HAS_TAG, RegexOptions.IgnoreCase).Success)
                return emTagType.HasTag;
            if (Regex.Match(express, TagSyntaxElement.TAGID, RegexOptions.IgnoreCase).Success)
                return emTagType.TagId; 
            // Text that matches no key pattern falls back to General.
            return emTagType.General;
        }
        
        /// <summary>
        /// 判断表达式是否包含多个语素
        /// </summary>
        /// <param name="express"></param>
        /// <returns></returns>
        private static bool IsMultiterm(string express)
        {
            // Counts items from the start, skipping parentheses and operators between them, and
            // stops at the first text that is none of these; two items are enough to answer true.
            // For (title='a') or n='b' it skips (, counts one item, skips ) and or, and the second
            // item returns true.
            string e = express.Trim();
            int i = 0;
            bool run = true;
            while (run)
            {
                run = false;
                // Only ASCII parentheses are skipped here; a full-width one stops the scan.
                for (; e.StartsWith("(") || e.StartsWith(")"); e = e.Substring(1).Trim()) ;
                
                if (e.Length < 1)
                    break;

                Match m = TagSyntaxElement.IitemReg.Match(e); //查找
                if (m.Success == true)
                {
                    string value = m.Value;
                    e = e.Substring(value.Length).Trim();
                    i++;
                    if (i > 1)
                    {
                        return true;
                    }
                    // Finding an item keeps the loop going. If no operator follows, the next pass
                    // finds nothing and the loop ends with one item.
                    run = true;
                }
                while (e.StartsWith("(") || e.StartsWith(")"))
                {
                    e = e.Substring(1).Trim();
                }

                Match op = TagSyntaxElement.OpReg.Match(e);
                if (op.Success == true)
                {
                    string value = op.Value;
                    e = e.Substring(value.Length).Trim();
                    run = true;
                    continue;
                }
            }
            // This is reached with zero or one item counted, so the answer here is false.
            return i > 1;
        }
        
        /// <summary>
        /// 判断表达式的值是否为真。
        /// 除了字符串"true","1","t"外都为假。
        /// </summary>
        /// <param name="expValue"></param>
        /// <returns></returns>
        public static bool IsTrueExpValue(string expValue)
        {
            // The comparison is exact apart from case: ' true' with a leading space is false, and
            // so is yes.
            return "true".Equals(expValue, StringComparison.OrdinalIgnoreCase) ||
                    "1".Equals(expValue, StringComparison.OrdinalIgnoreCase) ||
                    "t".Equals(expValue, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 判断是否为时间类标签
        /// </summary>
        /// <param name="express"></param>
        /// <param name="d"></param>
        /// <returns></returns>
        public static bool IsTimeTag(string express, out DateTime[] d)
        {
            // Both dates start as the current time, and this pair is what callers get back
            // whenever the method returns false.
            d = new DateTime[] { DateTime.Now, DateTime.Now };
            // The text must open with a quoted key=value item, or it is not a time tag.
            if (!TagSyntaxElement.IitemReg.Match(express).Success)
                return false;

            // The check relies on emTagType placing every time type from InTime up to, but not
            // including, Cycle. Reordering that enum changes what counts as a time tag.
            int et = (int)TagParse.GetTagType(express,true);
            if ((et < (int)emTagType.InTime) || (et >= (int)emTagType.Cycle))
                return false;

            // A time value that fails to parse is logged and reported as not a time tag rather
            // than thrown.
            try
            {
                //将字符串表达式解析为时间对象
                d = ParseTimeString(GetExpressValue(express));
            }
            catch (Exception ex)
            {
                Log.WriteLog(Log.FormatException(ex, "Tag parseTime err."));
                return false;
            }
            return true;
        }

        /// <summary>
        /// 判断是否为优先级标签
        /// </summary>
        /// <param name="express"></param>
        /// <returns></returns>
        public static int IsProprityTag(string express)
        {
            // Returns the first number of a priority item. It returns 0 both when the text is not
            // a single priority item and when its value does not parse, so 0 does not tell those
            // cases apart. Here to and t are the separators: '3 to 5' becomes '3 ~ 5' and gives 3.
            if (GetTagType(express, true) != emTagType.Prority)
                return 0;
            string v = GetExpressValue(express).ToLower().Replace("to", "~").Replace("t", "~");
            try
            {
                return int.Parse(v.Split('~')[0]);
            }
            catch
            {
                return 0;
            }
        }
        
        /// <summary>
        /// 从表达式语素中返回表达式信息
        /// </summary>
        /// <param name="express"></param>
        /// <returns></returns>
        public static string GetExpressValue(string express)
        {
            // Returns the raw body of the leading item, with its quotes still doubled, so n='a''b'
            // gives a''b. Text that does not open with an item gives an empty string.
            Match m = TagSyntaxElement.IitemReg.Match(express);
            if (!m.Success)
                return "";
            return m.Groups["body"].Value;
        }

        /// <summary>
        /// 根据语素返回标签。
        /// </summary>
        /// <param name="express"></param>
        /// <returns></returns>
        public static Tag GetTagByExpress(string express)
        {
            string v = GetExpressValue(express);

            // An empty value cannot name a tag, so null is returned before any cache lookup.
            if (v == string.Empty)
                return null;

            // Only id and full-name keys name a tag. An id key is tried first, and every other key
            // gives null.
            if (Regex.Match(express, TagSyntaxElement.TAGID, RegexOptions.IgnoreCase).Success)
                return TagSys.GetFromCacheById(v);
            else  if (Regex.Match(express, TagSyntaxElement.TAG_FULL_NAME, RegexOptions.IgnoreCase).Success)
                return TagSys.GetFormCacheByFullName(v);
            return null;
        }

        #region 日期转换的函数
        /// <summary>
        /// 将字符串表达式解析为时间对象
        /// </summary>
        /// <param name="express"></param>
        /// <returns></returns>
        public static DateTime[] ParseDateExpress(string express)
        {
            // Text that is not an item yields an empty value, which ParseTimeString rejects with a
            // TagParseException.
            return ParseTimeString(GetExpressValue(express));
        }

        /// <summary>
        /// 判断是否为相对日期的表达式。
        /// </summary>
        /// <param name="express"></param>
        /// <returns></returns>
        public static bool IsRelaTimeExp(string express)
        {
            // The pattern is unanchored and ignores case, so it matches any text that contains one
            // of the unit words or letters anywhere.
            return TagSyntaxElement.relaTimeReg.Match(express).Success;
        }

        /// <summary>
        /// 根据给定的字符串返回时间
        /// </summary>
        /// <param name="timeStr"></param>
        /// <returns></returns>
        public static DateTime[] ParseTimeString(string timeStr)
        {
            DateTime[] d = new DateTime[2];
            // An empty value is rejected; there is no default range.
            if (timeStr == string.Empty)
                throw new TagParseException("time string is null;");
            // Only "to" is matched without case: an uppercase M (months) must reach the
            // relative time parse unchanged.
            timeStr = Regex.Replace(timeStr, "to", "~", RegexOptions.IgnoreCase);
            string[] ds;
            // With a separator the parts are start and end. Without one, the same text gives both
            // ends, so 0d spans today from 00:00:00 to 23:59:59. Parts after a second separator
            // are ignored.
            if (timeStr.Contains('~'))
                ds = timeStr.Split('~');
            else
                ds = new string[] { timeStr, timeStr };
            // Each end is read on its own: relative if relaTimeReg finds a unit anywhere in it,
            // absolute otherwise. For -1tm to now, the start is the first of last month at 00:00
            // and the end is the current time. A purely numeric date with separators has no unit
            // letter and goes to ParseAbsTime.
            if (TagSyntaxElement.relaTimeReg.Match(ds[0]).Success)
            {
                ParseRelaTimeStart(ds[0], ref d[0]);
            }
            else
            {
                ParseAbsTime(ds[0], ref d[0], true);
            }
            if (TagSyntaxElement.relaTimeReg.Match(ds[1]).Success)
            {
                // The end uses the end-of-period parser, so the same relative text yields the last
                // second of its period instead of its first.
                ParseRelaTimeEnd(ds[1], ref d[1]);
            }
            else
            {
                ParseAbsTime(ds[1], ref d[1], false);
            }
            return d;
        }

        /// <summary>
        /// 解析短时间格式
        /// </summary>
        /// <param name="s"></param>
        /// <param name="d"></param>
        /// <param name="isStart"></param>
        private static void ParseAbsTime(string s, ref DateTime d, bool isStart)
        {
            // A one- or two-character part is a day of the current month and keeps today's time of
            // day. On the 17th, 5 gives AddDays(-17 + 5), which is the 5th, and 0 gives the last
            // day of the previous month. Longer text goes to DateTime.Parse with the current
            // culture.
            DateTime nowDate = DateTime.Now;

            if (s.Length < 3)
                d = nowDate.AddDays(-nowDate.Day + int.Parse(s));
            else
                d = DateTime.Parse(s);


            // Without a colon the time of day is replaced: a start becomes 00:00:00 and an end
            // becomes 23:59:00. With a colon the parsed time is kept.
            if (!s.Contains(':'))
                d = isStart ? d.Date : d.Date.AddHours(23).AddMinutes(59);
        }

        /// <summary>
        /// 解析开始时间的相对表达式
        /// </summary>
        /// <param name="s"></param>
        /// <param name="d"></param>
        private static void ParseRelaTimeStart(string s, ref DateTime d)
        {
            // Start bounds snap to the beginning of the unit: days and longer to midnight, hours
            // to the full hour, minutes to the full minute. Empty text or now gives the current
            // instant unchanged.
            d = DateTime.Now;
            s = s.Trim();
            if (s == "" || s.ToLower() == TagSyntaxElement.NOW_EXP)//如果为NOW那么直接返回。
            {
                return;
            }
            // The signed count and the unit are separated here; text without a leading count
            // throws.
            string[] dstr = GetRelaTimeStrArr(s);

            int v = int.Parse(dstr[0]);//解析字符串中的数值部分
            switch (dstr[1].ToLower())//switch用于对应相对时间部分
            {
                case "y":
                case "year":
                    // y keeps the month and day, v years away at 00:00; ty jumps to the first of
                    // January of that year.
                    d = d.AddYears(v).Date;
                    break;
                case "ty":
                case "thisyear":
                    d = d.AddYears(v);
                    d = new DateTime(d.Year, 1, 1, 0, 0, 0);
                    break;
                case "month":
                    d = d.AddMonths(v).Date;
                    break;
                case "tm":
                case "thismonth":
                    // The date moves to the first of this month before months are added, so -1tm
                    // on any day gives the first of last month at 00:00.
                    d = d.AddDays(-d.Day + 1).AddMonths(v).Date;
                    break;
                case "w":
                case "week":
                    d = d.AddDays(v * 7).Date;
                    break;
                case "tw":
                case "thisweek":
                    // The week start comes from DateTimeSys.GetWeekOneDate for today and then
                    // moves v whole weeks.
                    d = DateTimeSys.GetWeekOneDate(d).AddDays(v * 7).Date;
                    break;
                case "d":
                case "day":
                    d = d.AddDays(v).Date;
                    break;
                case "h":
                case "hour":
                    // At 14:37:20, -1h gives 13:00:00; milliseconds are not cleared.
                    d = d.AddHours(v).AddMinutes(-d.Minute).AddSeconds(-d.Second);
                    break;
                case "m":
                    // The unit text keeps its case here: exactly M means months, while lowercase m
                    // means minutes.
                    if (dstr[1] == "M")
                    {
                        d = d.AddMonths(v).Date;
                        break;
                    }
                    d = d.AddMinutes(v).AddSeconds(-d.Second);
                    break;
                case "minute":
                    d = d.AddMinutes(v).AddSeconds(-d.Second);
                    break;
                default:
                    throw new TagParseException("date string format error:" + s);
            }
        }

        /// <summary>
        /// 从相对时间的表达式返回数组信息。
        /// </summary>
        /// <param name="timeValue"></param>
        /// <returns></returns>
        private static string[] GetRelaTimeStrArr(string timeValue)
        {
            // The count is an optional minus sign and digits at the very start, so a plus sign or
            // a leading unit fails. For -2 week this gives -2 and week.
            Match m = Regex.Match(timeValue, @"\A-?\d+");
            if (!m.Success)
                throw new TagParseException("time parse error:" + timeValue + ";");
            // The unit is what remains after every copy of the count text is removed, then
            // trimmed.
            return new string[] { m.Value, timeValue.Replace(m.Value, "").Trim() };
        }

        /// <summary>
        /// 解析结束事件的相对表达式
        /// </summary>
        /// <param name="s"></param>
        /// <param name="d"></param>
        private static void ParseRelaTimeEnd(string s, ref DateTime d)
        {
            // End bounds move to the last second of the unit: days and longer to 23:59:59 of the
            // last day, hours to hh:59:59, minutes to the minute's :59. Empty text or now gives
            // the current instant.
            d = DateTime.Now;
            s = s.Trim();
            if (s == "" || s.ToLower() == "now")//如果为NOW那么直接返回。
            {
                return;
            }

            string[] dstr = GetRelaTimeStrArr(s);

            int v = int.Parse(dstr[0]);//解析字符串中的数值部分
            switch (dstr[1].ToLower())//switch用于对应相对时间部分
            {
                case "y":
                case "year":
                    // y ends on the same calendar day v years away at 23:59:59. ty ends on the
                    // last second of that year, the second before the following first of January.
                    d = d.AddYears(v).Date.AddDays(1).AddSeconds(-1);
                    break;
                case "ty":
                case "thisyear":
                    d = d.AddYears(v);
                    d = new DateTime(d.Year + 1, 1, 1, 0, 0, 0).AddSeconds(-1);
                    break;
                case "month":
                    d = d.AddMonths(v).AddDays(1).Date.AddSeconds(-1);
                    break;
                case "tm":
                case "thismonth":
                    // This gives the last second of the month v months from this one: the start of
                    // this month, plus v + 1 months, minus one second. 0tm ends at 23:59:59 on
                    // this month's last day.
                    d = d.AddDays(-d.Day + 1).AddMonths(v).AddMonths(1).Date.AddSeconds(-1);
                    break;
                case "w":
                case "week":
                    d = d.AddDays(v * 7 + 1).Date.AddSeconds(-1);
                    break;
                case "tw":
                case "thisweek":
                    // The week start from GetWeekOneDate moves v weeks plus seven days and back
                    // one second, which is the last second of the seventh day of that week.
                    d = DateTimeSys.GetWeekOneDate(d).AddDays(v * 7 + 7).Date.AddSeconds(-1);
                    break;
                case "d":
                case "day":
                    d = d.AddDays(v + 1).Date.AddSeconds(-1);
                    break;
                case "h":
                case "hour":
                    // At 14:37:20, 0h adds one hour to reach 15:37:20, removes 37 minutes and 21
                    // seconds, and ends at 14:59:59.
                    d = d.AddHours(v + 1).AddMinutes(-d.Minute).AddSeconds(-d.Second - 1);
                    break;
                case "m":
                    if (dstr[1] == "M")
                    {
                        d = d.AddMonths(v).AddDays(1).Date.AddSeconds(-1);
                        break;
                    }
                    // Minutes follow the same pattern: at 14:37:20, 0m ends at 14:37:59.
                    d = d.AddMinutes(v + 1).AddSeconds(-d.Second - 1);
                    break;
                case "minute":
                    d = d.AddMinutes(v + 1).AddSeconds(-d.Second - 1);
                    break;
                default:
                    throw new TagParseException("date string format error:" + s);
            }
        }
        #endregion
    }
}
