.class public Lnet/example/tiny/MainActivity;
.super Landroid/app/Activity;
.source "MainActivity.java"


# direct methods
.method public constructor <init>()V
    .locals 0

    invoke-direct {p0}, Landroid/app/Activity;-><init>()V

    return-void
.end method


# virtual methods
.method public getGreeting()Ljava/lang/String;
    .locals 1

    const-string v0, "Hello from Tiny"

    return-object v0
.end method
