/*
 * A tree node wrapping a parameter, whose display label is rebuilt whenever its parameter raises
 * PropertyChanged. Setting the label raises this node's own PropertyChanged for NodeLabel, so
 * bound views refresh. Assigning ElvinixParam subscribes to it and sets the label at once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Stub
{
    public class ElvinixParamNode : IElvinixNode, INotifyPropertyChanged
    {
        private string _nodeLabel;
        private SimElvinixParam _elvinixParam;

        private string NodeType { get; set; }

        public ElvinixParamNode(uint id, string type) 
        {
            Children = new List<IElvinixNode>();
            ElvinixId = id;
            NodeType = type;
        }


        public List<IElvinixNode> Children { get; set; }

        public string NodeLabel { 
            get 
            {
                return _nodeLabel;
            }
            set 
            {
                _nodeLabel = value;
                NotifyPropertyChanged("NodeLabel");
            }
        }

        public string NodeValue { get; set; }

        public uint ElvinixId { get; private set; }


        public SimElvinixParam ElvinixParam 
        { 
            get
            {
                return _elvinixParam;
            }
            set
            {
                _elvinixParam = value;
                _elvinixParam.PropertyChanged += UpdateLabel;
                // Builds the label immediately so it reflects the new parameter without waiting
                // for its first change event.
                UpdateLabel(this, new PropertyChangedEventArgs(string.Empty));
            }
        }

        private void UpdateLabel(object sender, PropertyChangedEventArgs args)
        {
            // For example, id 7 and type "int" give "Parameter id=7, type=int, value=" followed by
            // the parameter's ToString text.
            NodeLabel = "Parameter id=" + ElvinixId + ", type=" + NodeType + ", value=" + ElvinixParam.ToString();
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String propertyName)
        {
            // Copying to a local keeps an unsubscribe between the null check and the call from
            // leaving the handler null.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (null != handler)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

    }
}
