/*
 * Models a node in a tree of correction options shown as tri-state checkboxes, and the node serves
 * as an IList over its children. Setting Selected pushes the state down to visible children and
 * then publishes it. A parent that took the child through Add or Insert listens to that publisher,
 * recomputes its own value from its visible children, and republishes upward while its Level is
 * below the level that started the change. IsReadOnly is raised during these cascades so that
 * nested writes to Selected are ignored. The node also validates Extend, places its checkbox on a
 * 12-column lattice, and searches and sorts the tree.
 */
using ElvaTo.Definitions;
using ElvaTo.Interfaces.Base;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media.TextFormatting;
using System.Reflection;
using System.Collections.ObjectModel;
using ElvaTo.Models.Events;
using ElvaTo.Common;
using ElvaTo.Models.Commons.Structions;
using ElvaTo.Util;
namespace ElvaTo.Models.Corrections
{
    /// <summary>
    /// stand for a correction item node which present as a checkbox to be checked if correction selected.
    /// </summary>
    public class CorrectionTypeModel : NotifyBase, IList<CorrectionTypeModel>, ICloneable, ILatticeLayoutElement
    {
        /// <summary>
        /// Set from the element passed to the layout command; its DesiredSize decides how many
        /// lattice columns the node takes.
        /// </summary>
        private FrameworkElement element;
        /// <summary>
        /// This node's position and span on the 12-column lattice; DoCheckBoxInitilized fills X, Y
        /// and XSpanSmall, and reads YSpanSmall to decide whether the cell takes a whole row.
        /// </summary>
        private LatticeCell cell = new LatticeCell();

        public LatticeCell Cell { get => cell; set { cell = value;NotifyPropertyChanged("Cell"); } }
        public FrameworkElement Element { get => element; set => element = value; }
        /// <summary>
        /// Only a node whose Level is 1 updates ConfirmBtnEnabled, and the level carried by a
        /// change event decides how far that event travels upward.
        /// </summary>
        public int Level { get => level; set => level = value; }
        /// <summary>
        /// Starts at 1 and is assigned last in the full constructor, so while that constructor sets
        /// Selected the node still counts as level 1.
        /// </summary>
        private int level = 1;

        /// <summary>
        /// the id of parent.
        /// </summary>
        private int parentId;
        /// <summary>
        /// ids of abilities
        /// </summary>
        private int[] ability;
        /// <summary>
        /// self id defiend in database
        /// </summary>
        private int selfId;

        /// <summary>
        /// additional informatin for node.
        /// ugly tricks not suggest to use.
        /// </summary>
        private string extend;
        private int hashString;
        ///<summary>
        ///node type.
        /// </summary>
        private OptionNodeType nodeType = OptionNodeType.Multiple;


        /// <summary>
        /// name
        /// </summary>
        private string name;

        ///<summary>
        /// only the selfnode is a Checkbox who has three status(true,false,null).
        /// </summary>
        private bool? selected = false;
        /// <summary>
        /// The channel through which this node reports its selection change; parents attach
        /// checkedChangedHandler to it in Add and Insert and detach it in Remove, RemoveAt, Clear
        /// and ClearThis.
        /// </summary>
        CheckedChangedEventPublisher checkedChangedEventPublisher = new CheckedChangedEventPublisher();

        /// <summary>
        /// sub nodes if have.
        /// </summary>
        private ObservableCollection<CorrectionTypeModel> children = new ObservableCollection<CorrectionTypeModel>();

        /// <summary>
        /// if the sussion node has been selected.
        /// </summary>
        private bool confirmBtnEnabled;
        public int ParentId { get => parentId; set => parentId = value; }
        public int[] Ability { get => ability; set => ability = value; }
        public int SelfId { get => selfId; set => selfId = value; }
        /// <summary>
        /// Every assignment registers Extend through AddValidationColumn whatever the selection,
        /// and the validation indexer may itself reset Extend to empty through this setter.
        /// </summary>
        public string Extend
        {
            get => extend;
            set
            {
                extend = value;
                AddValidationColumn("Extend");
                NotifyPropertyChanged("Extend");
            }
        }
        public OptionNodeType NodeType { get => nodeType; set => nodeType = value; }

        /// <summary>
        /// sub nodes.
        /// </summary>
        public ObservableCollection<CorrectionTypeModel> Children
        {
            get =>children;
            set
            {
                children = value;
                NotifyPropertyChanged("Children");
            }
        }


        
        #region  ICheckBox fields.
        /// <summary>
        /// the name of model
        /// </summary>
        public string Name { get => name; set => name = value; }

        /// <summary>
        /// Hidden children are left out of selection pushes, recomputation and ability collection,
        /// since those go through getVisibleChildren or check Visibility.
        /// </summary>
        private bool visibility=true;
         /// <summary>
         /// drives the node of this to visible.
         /// </summary>
        public bool Visibility
        {
            get => visibility; set
            {
                visibility = value;
                NotifyPropertyChanged("Visibility");
            }
        }
        public bool? Selected
        {
            get => selected;
            set
            {
                // Ignoring writes while IsReadOnly is true is what keeps cascades from re-entering
                // this setter; assigning the current value does nothing, so no event fires.
                if (selected!=value&&!IsReadOnly)
                {
                    
                    selected = value;
                    NotifyPropertyChanged("Selected");
                    // A null (partial) state counts as unselected here, so Extend stays registered
                    // for validation only when the node is fully true.
                    if (selected.GetValueOrDefault())
                    {
                        AddValidationColumn("Extend");
                    }
                    else
                    {
                        RemoveValidationColumn("Extend");
                    }
                    // The subtree is updated before publishing, so the parent recomputes from
                    // children that already hold the new state.
                    SetSelected(selected,Level);
                    CheckedChangedEventPublisher.Invoke(selected,Level);
                    if (Level==1)
                    {
                        // True and null both enable confirm, so a partly selected top node still
                        // allows confirmation.
                        ConfirmBtnEnabled = selected != false;
                    }
                    
                }
            }
        }
        public bool ConfirmBtnEnabled
        {
            get => confirmBtnEnabled;
            set
            {
                confirmBtnEnabled = value;
                NotifyPropertyChanged("ConfirmBtnEnabled");
            }
        }

        public CheckedChangedEventPublisher CheckedChangedEventPublisher { get => checkedChangedEventPublisher; set => checkedChangedEventPublisher = value; }
        #endregion

        #region otherMember fields.
        /// <summary>
        /// A stored value starting at 15, separate from the explicit ICollection Count, which
        /// reports the number of children.
        /// </summary>
        private int count = 15;
        public int Count { get => count; set { count = value; NotifyPropertyChanged("Count"); } }
        /// <summary>
        /// the count of children, when the node is used as a collection.
        /// </summary>
        int ICollection<CorrectionTypeModel>.Count => Children.Count;
        private CommandBase<object[]> checkBoxInitilizedCommand = new CommandBase<object[]>();
        /// <summary>
        /// if the CheckBox is initilized 
        /// </summary>
        public CommandBase<object[]> CheckBoxInitilizedCommand { get => checkBoxInitilizedCommand; set => checkBoxInitilizedCommand = value; }
        /// <summary>
        /// While true, the Selected setter ignores every write; SetSelected and
        /// checkedChangedHandler raise it only for the length of their updates.
        /// </summary>
        public bool IsReadOnly { get; set; }

        #endregion
        /// <summary>
        /// the indexer of observablecollection.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns> 
        public CorrectionTypeModel this[int index]
        {
            get => Children[index];
            set
            {
                Children[index] = value;
                NotifyPropertyChanged("Item");
            }
        }
        /// <summary>
        /// The Selected assignment runs the full setter on a node that has no children and no
        /// subscribers yet, so with selected true it changes only this node and, since Level is
        /// still 1, ConfirmBtnEnabled.
        /// </summary>
        public CorrectionTypeModel(int parent, string name, int id, int[] ability, bool selected = false, OptionNodeType node = OptionNodeType.Multiple,int level=1)
        {
            hashString = GetHashCode();
            ParentId = parent;
            Name = name;
            SelfId = id;
            Ability = ability;
            Selected = selected;
            NodeType = node;
            // Only this constructor binds the view's initialized command to the lattice placement;
            // the parameterless one leaves it unbound.
            CheckBoxInitilizedCommand.CommandAction = DoCheckBoxInitilized;
            Level = level;
        }
        public CorrectionTypeModel()
        {

        }

        /// <summary>
        /// method that provides extend valid.
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        public override string this[string columnName]
        {
            get
            {
                // Ignores columnName and always evaluates and returns the Extend error; only a
                // selected CustomRadio node can have one, and any other node clears it. For
                // example "500" passes, "12" or "abc" keep the range message and empty Extend, and
                // an empty Extend just keeps the message.
                string result = string.Empty;
                if (NodeType == OptionNodeType.CustomRadio && Selected.GetValueOrDefault())
                {
                    result = "自定义字符数请在15～999之间";
                    if (int.TryParse(Extend, out int count) && count >= 15 && count<=999)
                    {
                        result = "";
                    }
                    else if (!String.IsNullOrEmpty(Extend))
                    {
                        // Emptying goes through the Extend setter, which re-registers validation
                        // and notifies the view, so an out-of-range entry is wiped rather than
                        // left displayed.
                        Extend = "";
                    }
                }
                
                SetErrorMessages("Extend", result);
                return GetErrorMessages("Extend");
            }
        }




        #region 属性变更响应方法
        /// <summary>
        /// Forces a state onto this node and its visible descendants without publishing any event.
        /// Children are touched only when this node's Level is at least the passed level and some
        /// visible child is Title or Multiple, so a node whose visible children are all Radio or
        /// CustomRadio leaves them as they are; each child receives this node's Level, so the
        /// descent stops at a child with a lower Level.
        /// </summary>
        public void SetSelected(bool? select = null,int level=0,bool isTop=false)
        {
            var checkBoxThisLevel = getVisibleChildren();
            if ((Level>=level)&&  checkBoxThisLevel.Any(x => x.NodeType == OptionNodeType.Title || x.NodeType == OptionNodeType.Multiple)) 
            {
                if (checkBoxThisLevel.Any())
                {
                    foreach (var item in checkBoxThisLevel)
                    {
                        // Raising IsReadOnly makes the child's Selected setter ignore any write
                        // during its update, so it cannot start its own push and publish.
                        item.IsReadOnly=true;
                        item.SetSelected(select,Level);
                        item.IsReadOnly = false;
                    }
                }
            }
            // Writing the field directly bypasses the setter, so no event is raised and no
            // validation column changes here.
            selected = select;           
            NotifyPropertyChanged("Selected");
        }

        /// <summary>
        /// Returns a new list, so later changes to Children do not affect a loop over it.
        /// </summary>
        private List<CorrectionTypeModel> getVisibleChildren()
        {
            return  Children.ToList().FindAll(x=> { return x.visibility; });
        }

        /// <summary>
        /// 触发该方法时，会对模型内部所有CorrectionTypeModel均进行setSelected，并SetSelectd这一个
        /// </summary>
        public void SetTreeSelected()
        {
            // Works bottom-up: every visible child subtree is settled first, then this node
            // derives its value from them; a node without visible children keeps its own value.
            var checkBoxThisLevel = getVisibleChildren();
            if (checkBoxThisLevel.Any())
            {
                foreach (var checkBox in checkBoxThisLevel)
                {
                    checkBox.SetTreeSelected();
                }
                setSelected();
            }

        }
        /// <summary>
        /// 此方法靠childs的再conluencelevel的selected的情形来决定本节点的情况。
        /// </summary>
        private void setSelected()
        {
            // Derives this node's state from its visible children without pushing down or
            // publishing. With three Multiple children, all true gives true, two true gives null
            // and all false gives false; with Radio children, two of three true still gives true
            // because count becomes 2. A node with no visible children ends as true, since
            // countSelected and count are both 0.
            var childs = getVisibleChildren();
            int countSelected = childs.Count(x => x.Selected.GetValueOrDefault());
            int countNull = childs.Count(x => x.Selected==null);
            int count = 0;
            // With radio children one selected child is enough for true, and none gives false;
            // otherwise every visible child must be true.
            if (childs.Any(x=>x.NodeType== OptionNodeType.Radio||x.nodeType==OptionNodeType.CustomRadio))
            {
                count = Math.Max(countSelected, 1);
            }
            else if (childs.Any())
            {
                count = childs.Count;
            }
           
            if (countSelected == count)
            {
                selected = true;
            }
            else if (countSelected == 0&&countNull==0)
            {
                selected = false;
            }
            else
            {
                selected = null;
            }
            if (Level==1)
            {
                ConfirmBtnEnabled = selected != false;
            }           
            NotifyPropertyChanged("Selected");
        }

        #endregion

        private void DoCheckBoxInitilized(object[] objects)
        {
            // Expects the container width as a boxed double, an object with Offset and
            // ContainerWidth properties, and the FrameworkElement; Offset is a LatticeCell cursor
            // shared by successive calls that marks where the next cell starts. Example: container
            // 600 gives 50 per column, an element 170 wide needs ceil(3.4) = 4 columns, and with
            // the cursor at X = 9 that overflows 12, so the cell goes to X = 0 on the next row and
            // the cursor moves to X = 4.
            if (objects!=null&&objects.Length!=0)
            {
                double container = (double)objects[0];
                double scale = container / 12;
                Type type = objects[1].GetType();
                
                PropertyInfo containerPro = type.GetProperty("ContainerWidth");
                PropertyInfo offsetInfo = type.GetProperty("Offset");
                
                LatticeCell lastCell = offsetInfo.GetValue(objects[1])as LatticeCell;
                FrameworkElement element = objects[2] as FrameworkElement;
                if (element!=null&&lastCell!=null&&cell!=null)
                {
                    Element = element;
                    double width = element.DesiredSize.Width;
                    int scaleGap = (int)Math.Ceiling(width / scale);
                    // Every cell takes at least 3 columns, so an element 100 wide at 50 per column
                    // still gets 3 instead of 2.
                    int gap = scaleGap>3?scaleGap:3;
                    
                    // A cell marked with YSpanSmall, or one following such a cell, starts a new
                    // row unless the cursor is already at column 0.
                    if (lastCell.X>0&&(cell.YSpanSmall>0||lastCell.YSpanSmall>0))
                    {
                        lastCell.Y+=1;
                        lastCell.X = 0;
                    }
                    else if (lastCell.X+gap>12)
                    {
                        lastCell.Y+=1;
                        lastCell.X=0;
                    }
                    if (cell.YSpanSmall>0)
                    {
                        // A YSpanSmall cell takes the whole 12-column row.
                        gap = 12;
                       
                    }
                    cell.X=lastCell.X;
                    cell.Y= lastCell.Y;
                    cell.XSpanSmall = gap;
                    // Copying YSpanSmall into the cursor makes the next cell start on a fresh row
                    // below a full-width one.
                    lastCell.YSpanSmall = cell.YSpanSmall;
                    lastCell.X = cell.X+gap;
                    lastCell.Y = cell.Y;
                    // Writes the container width back through reflection on the same object that
                    // holds the cursor.
                    containerPro.SetValue(objects[1], container);
                }
                
              
            }
            else
            {
                Console.WriteLine(111);
            }
        }

        /// <summary>
        /// Runs on the parent when a subscribed child publishes; the level argument is the Level of
        /// the node where the change began and is passed on unchanged.
        /// </summary>
        private void checkedChangedHandler(bool? ischecked,int level)
        {
            // IsReadOnly keeps any write to this node's Selected during the recompute from
            // starting a downward push.
            IsReadOnly = true;

            setSelected();

            // Validation follows the child's reported state, not the value this node just
            // recomputed.
            if (ischecked.GetValueOrDefault())
            {
                AddValidationColumn("Extend");
             }
            else
            {
                RemoveValidationColumn("Extend");
            }
            // Example: a level-3 node changes, its level-2 parent recomputes and, since 2 < 3,
            // republishes, so the level-1 grandparent also recomputes; a parent whose Level is not
            // below 3 ends the chain.
            if (Level<level)
            {
                CheckedChangedEventPublisher.Invoke(selected,  level);
            }
            IsReadOnly = false;
        }
        #region  clearModel
        /// <summary>
        /// Detaches this node's handler from each child and clears every level below it, depth
        /// first, before emptying Children.
        /// </summary>
        public void Clear()
        {
            Children.ToList().ForEach(x => {
                x.CheckedChangedEventPublisher.CheckedChanged -= checkedChangedHandler;
                x.Clear();
                });
            Children.Clear();
        }
        /// <summary>
        /// Detaches and removes only the direct children; their own children and subscriptions stay
        /// intact.
        /// </summary>
        public void ClearThis()
        {
            Children.ToList().ForEach(x => {
                x.CheckedChangedEventPublisher.CheckedChanged -= checkedChangedHandler;
            });
            Children.Clear();
        }
        #endregion  clearModel
        /// <summary>
        /// iitializee for all the selection
        /// </summary>
        public void Reset()
        {

            // Hides this node and every descendant; selection and children are left unchanged.
            Visibility = false;
            foreach (CorrectionTypeModel child in children)
            {
                child.Reset();
            }

        }
        /// <summary>
        /// find the index of a item
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public int IndexOf(CorrectionTypeModel item)
        {
            return Children.IndexOf(item);
        }



        /// <summary>
        /// Appends Ability ids as strings to sb; Ability must be non-null, because Array.ConvertAll
        /// throws ArgumentNullException on a null array.
        /// </summary>
        public void GetAbilities(List<string> sb, bool onlySelected = false)
        {
            String[] stringAbilities = Array.ConvertAll(Ability,x=>x.ToString());

            if (Children.Any(x=>x.Visibility))
            { 
                // A node with visible children adds its own ids only when it has some, its level
                // is above 1 and, with onlySelected, it is fully true.
                if (Ability.Length!=0&&level>1&&(onlySelected? Selected.GetValueOrDefault():true))
                {
                    sb.AddRange(stringAbilities);
                }
                foreach (CorrectionTypeModel item in Children)
                {
                    // Visible children that are false are skipped even when onlySelected is false,
                    // so that flag only affects each node's own contribution.
                    if (item.Visibility&&item.Selected!=false)
                    {
                        item.GetAbilities(sb, onlySelected);
                    }
                    
                }
            }
            else
            {
                // A node without visible children adds its ids unless it is a Title.
                if (nodeType!= OptionNodeType.Title&&(onlySelected? Selected.GetValueOrDefault():true))
                {
                    sb.AddRange(stringAbilities);
                }                                  
            } 
            

            
        }
        /// <summary>
        /// find Item by parentId;
        /// </summary>
        /// <param name="parentId"></param>
        /// <returns></returns>
        public CorrectionTypeModel FindByParentId(int parentId)
        {
            // Pre-order depth-first search that returns the first node whose own ParentId equals
            // the argument, checking this node before its children in order, or null when none
            // matches.
            CorrectionTypeModel result= null;
            if (parentId==ParentId)
            {
                result= this;
            }
            else
            {
                foreach (CorrectionTypeModel item in Children)
                {
                  result= item.FindByParentId(parentId);
                    if (result!=null)
                    {
                        break;
                    }                   
                }
            }
            return result;
        }
        /// <summary>
        /// find the item by the ability.
        /// </summary>
        /// <param name="ability"></param>
        /// <returns></returns>
        public CorrectionTypeModel FindByAbility(int ability)
        {
            // Same pre-order search, matching when Converter.InArray reports the value in this
            // node's Ability; the first such node wins even if deeper nodes also hold it.
            CorrectionTypeModel result = null;
            if (Converter.InArray<Int32>(Ability,ability))
            {
                result = this;
            }
            else
            {
                foreach (CorrectionTypeModel item in Children)
                {
                    result = item.FindByAbility(ability);
                    if (result != null)
                    {
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// find the item by the id.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public CorrectionTypeModel FindById(int id)
        {
            // Same pre-order search on SelfId; returns null when no node in the subtree matches.
            CorrectionTypeModel result = null;
            if (id==SelfId)
            {
                result = this;
            }
            else
            {
                foreach (CorrectionTypeModel item in Children)
                {
                    result = item.FindById(id);
                    if (result != null)
                    {
                        break;
                    }
                }
            }
            return result;
        }
        public void SortByName()
        {
            // Orders children by Name length, shorter first, and only under Title nodes; a node
            // with SelfId -999 is skipped together with its subtree, and recursion reaches only
            // the children of a Title node. List.Sort is unstable, so names of equal length may
            // change places.
            List<CorrectionTypeModel> temp = Children.ToList();
            if (SelfId != -999)
            { if (NodeType == OptionNodeType.Title)
                {
                    temp.Sort((x, y) =>
                    {
                        if (x.Name.Length > y.Name.Length)
                        {
                            return 1;
                        }
                        else if (x.Name.Length == y.Name.Length)
                        {
                            return 0;
                        }
                        else
                        {
                            return -1;
                        }
                    });
                    // The new collection holds the same child instances, so their subscriptions to
                    // this node stay in place, and the Children setter notifies the view.
                    Children = new ObservableCollection<CorrectionTypeModel>(temp);
                    if (Children.Count>0)
                    {
                        foreach (CorrectionTypeModel item in temp)
                            item.SortByName();

                    }
                }

            }
        }
 
 
        public void Insert(int index, CorrectionTypeModel item)
        {
            // Subscribing lets this node recompute when the child's selection changes; this node's
            // own state is not recomputed on insertion.
            item.CheckedChangedEventPublisher.CheckedChanged += checkedChangedHandler;
            Children.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            CorrectionTypeModel model = Children[index];
            // Unsubscribing first means the removed child no longer drives this node's state.
            model.CheckedChangedEventPublisher.CheckedChanged -= checkedChangedHandler;
            Children.Remove(model);
        }

        public void Add(CorrectionTypeModel item)
        {
            // Same subscription as Insert; the parent's state is not recomputed until a child
            // publishes or SetTreeSelected runs.
            item.CheckedChangedEventPublisher.CheckedChanged += checkedChangedHandler;
            Children.Add(item);
            NotifyPropertyChanged("Children");
        }

        public bool Contains(CorrectionTypeModel item)
        {
            return Children.Contains(item);
        }

        public void CopyTo(CorrectionTypeModel[] array, int arrayIndex)
        {
            Children.CopyTo(array, arrayIndex);
        }

        public bool Remove(CorrectionTypeModel item)
        {
            // The handler is detached even when the item is not a child; the return value only
            // reports whether it was removed from Children.
            item.CheckedChangedEventPublisher.CheckedChanged -= checkedChangedHandler;
            return Children.Remove(item);
        }

        public IEnumerator<CorrectionTypeModel> GetEnumerator()
        {
            return Children.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return Children.GetEnumerator();
        }


        /// <summary>
        /// for clone.
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            return Extensions.Clone<CorrectionTypeModel, CorrectionTypeModel>(this);
        }

        /// <summary>
        /// Returns Name, so views that show the node as text display its name.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
