// 提示标记的检查函数: 返回 true 时显示标记
public delegate bool FunctionCheck();
