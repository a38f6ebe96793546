/*
 * Carries a notification: a type string matched by observers, an optional parameter dictionary and
 * the sender. Both constructors leave Params non-null, creating an empty dictionary when none is
 * given. The two-argument form always creates one, since the field starts out null.
 */
using System;
using System.Collections.Generic;

public class NotifyEvent {

    protected string type;
    protected Dictionary<string, object> arguments;
    protected object sender;

    public NotifyEvent(string type, object sender) {
        this.Type = type;
        this.Sender = sender;
        if (this.arguments == null) {
            this.arguments = new Dictionary<string, object>();
        }
    }

    public NotifyEvent(string type, Dictionary<string, object> args, object sender) {
        this.Type = type;
        this.arguments = args;
        this.Sender = sender;
        if (this.arguments == null) {
            this.arguments = new Dictionary<string, object>();
        }
    }

    // 事件类型
    public string Type {
        get { return this.type; }
        set { this.type = value; }
    }
    // 添加的参数
    public Dictionary<string, object> Params {
        get { return this.arguments; }
        set { this.arguments = value; }
    }
    
    public object Sender {
        get { return this.sender; }
        set { this.sender = value; }
    }

    public override string ToString() {
        // Gives, for example, "UpdateMiniMap [ null ] " when there is no sender.
        return type + " [ " + (sender == null ? "null" : sender.ToString()) + " ] ";
    }
      
    // 重新克隆一阶一样的通知事件
    public NotifyEvent Clone() {
        // The clone shares the same Params dictionary, so adding to one shows in the other.
        return new NotifyEvent(type, arguments, sender);
    }
}
