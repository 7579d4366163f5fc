/*
 * Exposes the ObjectOption component to Lua by binding its fields, three instance methods and an
 * equality metamethod to static callbacks on a Lua state. Register has to run on a state before
 * scripts use the ObjectOption table; it hands a method table and a field table to
 * LuaScriptMgr.RegisterLib with MonoBehaviour as the parent type. Each callback reads its
 * arguments from the Lua stack passed as L, works on the ObjectOption found there, pushes any
 * result and returns how many values it pushed. Field getters take the instance from stack index 1
 * and setters take the new value from index 3, raising a Lua error when the instance cannot be
 * resolved.
 */
using System;
using LuaInterface;

/// <summary>
/// Static-only binding class: it keeps no per-object state, so every callback acts on whichever
/// ObjectOption the Lua stack supplies.
/// </summary>
public class ObjectOptionWrap
{
    /// <summary>
    /// Cached Type returned to Lua by GetClassType; it is the same Type that Register passes to
    /// RegisterLib.
    /// </summary>
    static Type classType = typeof(ObjectOption);

    /// <summary>
    /// Installs the bindings on the Lua state L. The strings in both tables are the names Lua code
    /// uses, so renaming one changes the script-facing API, while the C# callback names can change
    /// freely.
    /// </summary>
    public static void Register(IntPtr L)
    {
        // New maps to a callback that only raises an error, and __eq is a metamethod name, so
        // Lua's == operator reaches Lua_Eq rather than scripts calling it by name.
        LuaMethod[] methods = new LuaMethod[] 
        {
            new LuaMethod("registerAnimationEvent", registerAnimationEvent),
            new LuaMethod("onAnimationEvent", onAnimationEvent),
            new LuaMethod("PosDef2Transform", PosDef2Transform),
            new LuaMethod("New", _CreateObjectOption),
            new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
        };

        // Each entry pairs a getter with a setter. A read such as obj.pos_Head puts (obj, key) on
        // the stack, and a write such as obj.pos_Head = t puts (obj, key, value) there, which is
        // why every setter reads index 3.
        LuaField[] fields = new LuaField[]
        {
            new LuaField("run_speed_animi", get_run_speed_animi, set_run_speed_animi),
            new LuaField("att_speed_animi", get_att_speed_animi, set_att_speed_animi),
            new LuaField("PosFix", get_PosFix, set_PosFix),
            new LuaField("renderObject", get_renderObject, set_renderObject),
            new LuaField("pos_Head", get_pos_Head, set_pos_Head),
            new LuaField("pos_Body", get_pos_Body, set_pos_Body),
            new LuaField("pos_LeftHand", get_pos_LeftHand, set_pos_LeftHand),
            new LuaField("pos_RightHand", get_pos_RightHand, set_pos_RightHand),
            new LuaField("pos_Foot", get_pos_Foot, set_pos_Foot),
            new LuaField("attPos", get_attPos, set_attPos),
            new LuaField("attPos2", get_attPos2, set_attPos2),
            new LuaField("attPos3", get_attPos3, set_attPos3),
            new LuaField("attPos4", get_attPos4, set_attPos4),
            new LuaField("attPos5", get_attPos5, set_attPos5),
            new LuaField("attPos6", get_attPos6, set_attPos6),
            new LuaField("attPos7", get_attPos7, set_attPos7),
            new LuaField("attPos8", get_attPos8, set_attPos8),
            new LuaField("headbox", get_headbox, set_headbox),
            new LuaField("NeedRegEvent", get_NeedRegEvent, set_NeedRegEvent),
        };

        // MonoBehaviour is passed as the parent type, so ObjectOption is registered as derived
        // from that type rather than as a standalone library.
        LuaScriptMgr.RegisterLib(L, "ObjectOption", typeof(ObjectOption), methods, fields, typeof(UnityEngine.MonoBehaviour));
    }

    /// <summary>
    /// MonoPInvokeCallback lets this static method be handed to native Lua code as a LuaCSFunction.
    /// No constructor is bound, so ObjectOption.New() from Lua always fails here. luaL_error raises
    /// a Lua error and does not return normally, so the return 0 only satisfies the int signature.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateObjectOption(IntPtr L)
    {
        LuaDLL.luaL_error(L, "ObjectOption class does not have a constructor function");
        return 0;
    }

    /// <summary>
    /// Pushes exactly one value, the cached Type, for Lua code that needs the System.Type of
    /// ObjectOption; hence the return of 1.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    /// <summary>
    /// Getter for run_speed_animi. Every getter and setter below repeats this shape and differs
    /// only in the field touched and the conversion used. A getter returns 1 because it leaves
    /// exactly one value, the field, on the stack.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_run_speed_animi(IntPtr L)
    {
        // Stack index 1 holds the receiver, the obj in obj.run_speed_animi.
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        // A direct cast, so a receiver that resolves to some other C# type throws
        // InvalidCastException instead of yielding null.
        ObjectOption obj = (ObjectOption)o;

        // A receiver that cannot be resolved becomes a Lua error with a readable message. Because
        // luaL_error does not return normally, the field read after this block runs only when obj
        // is non-null.
        if (obj == null)
        {
            // The Lua type of the receiver selects the message. A table is reported as lacking the
            // member, and every other type, nil included, is reported as indexing a nil value.
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name run_speed_animi");
            else
                LuaDLL.luaL_error(L, "attempt to index run_speed_animi on a nil value");
        }

        // run_speed_animi is a float, as its setter's cast shows, and pushing it to a Lua number
        // widens it without loss.
        LuaScriptMgr.Push(L, obj.run_speed_animi);
        return 1;
    }

    /// <summary>
    /// Getter for att_speed_animi, the second float field. Its error text names att_speed_animi so
    /// a script failure points at the right member.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_att_speed_animi(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        ObjectOption obj = (ObjectOption)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name att_speed_animi");
            else
                LuaDLL.luaL_error(L, "attempt to index att_speed_animi on a nil value");
        }

        LuaScriptMgr.Push(L, obj.att_speed_animi);
        return 1;
    }

    /// <summary>
    /// Getter for PosFix, a Vector3 as set_PosFix's GetVector3 shows. The Push overload is chosen
    /// by the field's static type.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_PosFix(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        ObjectOption obj = (ObjectOption)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name PosFix");
            else
                LuaDLL.luaL_error(L, "attempt to index PosFix on a nil value");
        }

        LuaScriptMgr.Push(L, obj.PosFix);
        return 1;
    }

    /// <summary>
    /// Getter for renderObject, a List&lt;GameObject&gt;. It is the only getter here that uses
    /// PushObject, because the value is a general .NET object rather than a number, vector, bool or
    /// Transform.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_renderObject(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        ObjectOption obj = (ObjectOption)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name renderObject");
            else
                LuaDLL.luaL_error(L, "attempt to index renderObject on a nil value");
        }

        LuaScriptMgr.PushObject(L, obj.renderObject);
        return 1;
    }

    /// <summary>
    /// Getter for pos_Head. The pos_ and attPos fields and headbox are all Transforms, as their
    /// setters show, and their getters share this code apart from the field and the names in the
    /// messages.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_pos_Head(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        ObjectOption obj = (ObjectOption)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name pos_Head");
            else
                LuaDLL.luaL_error(L, "attempt to index pos_Head on a nil value");
        }

        LuaScriptMgr.Push(L, obj.pos_Head);
        return 1;
    }

    /// <summary>
    /// Transform getter for pos_Body. Lua receives the Transform itself, so later changes to it are
    /// read through pos_Body.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_pos_Body(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        ObjectOption obj = (ObjectOption)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name pos_Body");
            else
                LuaDLL.luaL_error(L, "attempt to index pos_Body on a nil value");
        }

        LuaScriptMgr.Push(L, obj.pos_Body);
        return 1;
    }

    /// <summary>
    /// Transform getter for pos_LeftHand, with the same receiver checks as pos_Head.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_pos_LeftHand(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        ObjectOption obj = (ObjectOption)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name pos_LeftHand");
            else
                LuaDLL.luaL_error(L, "attempt to index pos_LeftHand on a nil value");
        }

        LuaScriptMgr.Push(L, obj.pos_LeftHand);
        return 1;
    }

    /// <summary>
    /// Transform getter for pos_RightHand. The member name in both messages must match the
    /// registered field name for script errors to read correctly.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_pos_RightHand(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        ObjectOption obj = (ObjectOption)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name pos_RightHand");
            else
                LuaDLL.luaL_error(L, "attempt to index pos_RightHand on a nil value");
        }

        LuaScriptMgr.Push(L, obj.pos_RightHand);
        return 1;
    }

    /// <summary>
    /// Transform getter for pos_Foot, the last of the pos_ fields registered in Register.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_pos_Foot(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        ObjectOption obj = (ObjectOption)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name pos_Foot");
            else
                LuaDLL.luaL_error(L, "attempt to index pos_Foot on a nil value");
        }

        LuaScriptMgr.Push(L, obj.pos_Foot);
        return 1;
    }

    /// <summary>
    /// Getter for attPos, the first of eight Transform slots. Only attPos has no numeric suffix;
    /// the others run from attPos2 to attPos8.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_attPos(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        ObjectOption obj = (ObjectOption)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name attPos");
            else
                LuaDLL.luaL_error(L, "attempt to index attPos on a nil value");
        }

        LuaScriptMgr.Push(L, obj.attPos);
        return 1;
    }

    /// <summary>
    /// Transform getter for attPos2. If the wrong field were read here, Lua would silently get
    /// another slot's Transform, so the field must match the registered name.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_attPos2(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        ObjectOption obj = (ObjectOption)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name attPos2");
            else
                LuaDLL.luaL_error(L, "attempt to index attPos2 on a nil value");
        }

        LuaScriptMgr.Push(L, obj.attPos2);
        return 1;
    }

    /// <summary>
    /// Transform getter for attPos3.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_attPos3(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        ObjectOption obj = (ObjectOption)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name attPos3");
            else
                LuaDLL.luaL_error(L, "attempt to index attPos3 on a nil value");
        }

        LuaScriptMgr.Push(L, obj.attPos3);
        return 1;
    }

    /// <summary>
    /// Transform getter for attPos4.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_attPos4(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        ObjectOption obj = (ObjectOption)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name attPos4");
            else
                LuaDLL.luaL_error(L, "attempt to index attPos4 on a nil value");
        }

        LuaScriptMgr.Push(L, obj.attPos4);
        return 1;
    }

    /// <summary>
    /// Transform getter for attPos5.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_attPos5(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        ObjectOption obj = (ObjectOption)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name attPos5");
            else
                LuaDLL.luaL_error(L, "attempt to index attPos5 on a nil value");
        }

        LuaScriptMgr.Push(L, obj.attPos5);
        return 1;
    }

    /// <summary>
    /// Transform getter for attPos6.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_attPos6(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        ObjectOption obj = (ObjectOption)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name attPos6");
            else
                LuaDLL.luaL_error(L, "attempt to index attPos6 on a nil value");
        }

        LuaScriptMgr.Push(L, obj.attPos6);
        return 1;
    }

    /// <summary>
    /// Transform getter for attPos7.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_attPos7(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        ObjectOption obj = (ObjectOption)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name attPos7");
            else
                LuaDLL.luaL_error(L, "attempt to index attPos7 on a nil value");
        }

        LuaScriptMgr.Push(L, obj.attPos7);
        return 1;
    }

    /// <summary>
    /// Transform getter for attPos8, the last attPos slot that Register exposes.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_attPos8(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        ObjectOption obj = (ObjectOption)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name attPos8");
            else
                LuaDLL.luaL_error(L, "attempt to index attPos8 on a nil value");
        }

        LuaScriptMgr.Push(L, obj.attPos8);
        return 1;
    }

    /// <summary>
    /// Getter for headbox, a Transform field registered after the eight attPos slots.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_headbox(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        ObjectOption obj = (ObjectOption)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name headbox");
            else
                LuaDLL.luaL_error(L, "attempt to index headbox on a nil value");
        }

        LuaScriptMgr.Push(L, obj.headbox);
        return 1;
    }

    /// <summary>
    /// Getter for NeedRegEvent, a bool as its setter's GetBoolean shows, pushed to Lua as a
    /// boolean.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_NeedRegEvent(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        ObjectOption obj = (ObjectOption)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name NeedRegEvent");
            else
                LuaDLL.luaL_error(L, "attempt to index NeedRegEvent on a nil value");
        }

        LuaScriptMgr.Push(L, obj.NeedRegEvent);
        return 1;
    }
    
    /// <summary>
    /// Handles obj:registerAnimationEvent(). The colon syntax places obj at index 1, so exactly one
    /// stack value is required, and CheckArgsCount rejects any other count. It returns 0 because
    /// nothing is pushed back.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int registerAnimationEvent(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        // Unlike the field getters, the receiver comes from GetUnityObjectSelf, which is given the
        // class name ObjectOption for its check on index 1.
        ObjectOption obj = (ObjectOption)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ObjectOption");
        obj.registerAnimationEvent();
        return 0;
    }

    /// <summary>
    /// Handles obj:onAnimationEvent(name). Two stack values are required, self at index 1 and the
    /// string at 2, and nothing is returned to Lua.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int onAnimationEvent(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        ObjectOption obj = (ObjectOption)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ObjectOption");
        // GetLuaString reads index 2 as the string forwarded unchanged to the component.
        string arg0 = LuaScriptMgr.GetLuaString(L, 2);
        obj.onAnimationEvent(arg0);
        return 0;
    }

    /// <summary>
    /// Handles obj:PosDef2Transform(p), where index 2 must hold a UnitySystemConf.PosEff. It pushes
    /// the Transform the component returns as its single result.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int PosDef2Transform(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        ObjectOption obj = (ObjectOption)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ObjectOption");
        // GetNetObject is told the expected type, PosEff, and its result is cast to that type
        // before the call.
        UnitySystemConf.PosEff arg0 = (UnitySystemConf.PosEff)LuaScriptMgr.GetNetObject(L, 2, typeof(UnitySystemConf.PosEff));
        UnityEngine.Transform o = obj.PosDef2Transform(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    /// <summary>
    /// Setter for run_speed_animi. A setter returns 0 because an assignment gives nothing back to
    /// Lua. Index 2 holds the key and is not read, since each setter is bound to one field.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_run_speed_animi(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        ObjectOption obj = (ObjectOption)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name run_speed_animi");
            else
                LuaDLL.luaL_error(L, "attempt to index run_speed_animi on a nil value");
        }

        // GetNumber reads index 3 as a double, and the cast rounds it to single precision; for
        // example, 0.1 is stored as the nearest float, about 0.100000001.
        obj.run_speed_animi = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    /// <summary>
    /// Setter for att_speed_animi, which rounds the number to float in the same way as
    /// set_run_speed_animi.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_att_speed_animi(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        ObjectOption obj = (ObjectOption)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name att_speed_animi");
            else
                LuaDLL.luaL_error(L, "attempt to index att_speed_animi on a nil value");
        }

        obj.att_speed_animi = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    /// <summary>
    /// Setter for PosFix. GetVector3 turns the Lua value at index 3 into the Vector3 stored on the
    /// component.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_PosFix(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        ObjectOption obj = (ObjectOption)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name PosFix");
            else
                LuaDLL.luaL_error(L, "attempt to index PosFix on a nil value");
        }

        obj.PosFix = LuaScriptMgr.GetVector3(L, 3);
        return 0;
    }

    /// <summary>
    /// Setter for renderObject. GetNetObject is asked for a List&lt;GameObject&gt; at index 3, and
    /// the result is cast and assigned as the new list.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_renderObject(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        ObjectOption obj = (ObjectOption)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name renderObject");
            else
                LuaDLL.luaL_error(L, "attempt to index renderObject on a nil value");
        }

        obj.renderObject = (System.Collections.Generic.List<UnityEngine.GameObject>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<UnityEngine.GameObject>));
        return 0;
    }

    /// <summary>
    /// Setter for pos_Head. GetUnityObject is told to expect a Transform at index 3, and its result
    /// is cast before it is stored.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_pos_Head(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        ObjectOption obj = (ObjectOption)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name pos_Head");
            else
                LuaDLL.luaL_error(L, "attempt to index pos_Head on a nil value");
        }

        obj.pos_Head = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
        return 0;
    }

    /// <summary>
    /// Transform setter for pos_Body. It reads the value at index 3 the same way as set_pos_Head.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_pos_Body(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        ObjectOption obj = (ObjectOption)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name pos_Body");
            else
                LuaDLL.luaL_error(L, "attempt to index pos_Body on a nil value");
        }

        obj.pos_Body = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
        return 0;
    }

    /// <summary>
    /// Transform setter for pos_LeftHand.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_pos_LeftHand(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        ObjectOption obj = (ObjectOption)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name pos_LeftHand");
            else
                LuaDLL.luaL_error(L, "attempt to index pos_LeftHand on a nil value");
        }

        obj.pos_LeftHand = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
        return 0;
    }

    /// <summary>
    /// Transform setter for pos_RightHand.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_pos_RightHand(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        ObjectOption obj = (ObjectOption)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name pos_RightHand");
            else
                LuaDLL.luaL_error(L, "attempt to index pos_RightHand on a nil value");
        }

        obj.pos_RightHand = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
        return 0;
    }

    /// <summary>
    /// Transform setter for pos_Foot.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_pos_Foot(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        ObjectOption obj = (ObjectOption)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name pos_Foot");
            else
                LuaDLL.luaL_error(L, "attempt to index pos_Foot on a nil value");
        }

        obj.pos_Foot = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
        return 0;
    }

    /// <summary>
    /// Transform setter for attPos, the unnumbered first slot.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_attPos(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        ObjectOption obj = (ObjectOption)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name attPos");
            else
                LuaDLL.luaL_error(L, "attempt to index attPos on a nil value");
        }

        obj.attPos = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
        return 0;
    }

    /// <summary>
    /// Transform setter for attPos2. It writes only this slot and leaves the other attPos fields
    /// unchanged.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_attPos2(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        ObjectOption obj = (ObjectOption)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name attPos2");
            else
                LuaDLL.luaL_error(L, "attempt to index attPos2 on a nil value");
        }

        obj.attPos2 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
        return 0;
    }

    /// <summary>
    /// Transform setter for attPos3.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_attPos3(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        ObjectOption obj = (ObjectOption)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name attPos3");
            else
                LuaDLL.luaL_error(L, "attempt to index attPos3 on a nil value");
        }

        obj.attPos3 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
        return 0;
    }

    /// <summary>
    /// Transform setter for attPos4.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_attPos4(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        ObjectOption obj = (ObjectOption)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name attPos4");
            else
                LuaDLL.luaL_error(L, "attempt to index attPos4 on a nil value");
        }

        obj.attPos4 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
        return 0;
    }

    /// <summary>
    /// Transform setter for attPos5.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_attPos5(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        ObjectOption obj = (ObjectOption)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name attPos5");
            else
                LuaDLL.luaL_error(L, "attempt to index attPos5 on a nil value");
        }

        obj.attPos5 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
        return 0;
    }

    /// <summary>
    /// Transform setter for attPos6.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_attPos6(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        ObjectOption obj = (ObjectOption)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name attPos6");
            else
                LuaDLL.luaL_error(L, "attempt to index attPos6 on a nil value");
        }

        obj.attPos6 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
        return 0;
    }

    /// <summary>
    /// Transform setter for attPos7.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_attPos7(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        ObjectOption obj = (ObjectOption)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name attPos7");
            else
                LuaDLL.luaL_error(L, "attempt to index attPos7 on a nil value");
        }

        obj.attPos7 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
        return 0;
    }

    /// <summary>
    /// Transform setter for attPos8.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_attPos8(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        ObjectOption obj = (ObjectOption)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name attPos8");
            else
                LuaDLL.luaL_error(L, "attempt to index attPos8 on a nil value");
        }

        obj.attPos8 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
        return 0;
    }

    /// <summary>
    /// Transform setter for headbox. It reads index 3 with the same Transform conversion as the
    /// attPos setters.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_headbox(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        ObjectOption obj = (ObjectOption)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name headbox");
            else
                LuaDLL.luaL_error(L, "attempt to index headbox on a nil value");
        }

        obj.headbox = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
        return 0;
    }

    /// <summary>
    /// Setter for NeedRegEvent. GetBoolean turns the Lua value at index 3 into the bool that is
    /// stored.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_NeedRegEvent(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        ObjectOption obj = (ObjectOption)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name NeedRegEvent");
            else
                LuaDLL.luaL_error(L, "attempt to index NeedRegEvent on a nil value");
        }

        obj.NeedRegEvent = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

	/// <summary>
	/// Bound as __eq, so Lua's == on two ObjectOption values lands here with both operands on the
	/// stack. It pushes one bool and returns 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as conversion gives null for any operand that is not a UnityEngine.Object instead of
		// throwing.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Both variables are typed UnityEngine.Object, so this uses that type's overloaded ==
		// rather than plain reference equality.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
